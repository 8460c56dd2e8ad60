/*
 * Drives a product code change dialog: it links a view to a model, starts the model's work on a
 * pool thread when the view loads, and turns model events into view updates and prompts. The
 * constructor subscribes to user action and progress events for the presenter's lifetime. The
 * completion event is subscribed only for one run, just before Model.Start, and is removed when it
 * fires. A lock-guarded completion flag, set from progress events, stops the cancel prompt once
 * the work reports completion.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DeltaProductCodeChange.EventArgs;
using Nokia.CareSuite.PlugIns.DeltaProductCodeChange.Properties;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange.ProductCodeChangeDialog
{
    public class ProductCodeChangeDialogPresenter
    {
        /// <summary>
        /// Shared by the cancel prompt and the progress handler; because the prompt stays open
        /// inside the lock, a Completed progress event waits here until the user answers.
        /// </summary>
        private readonly object userInteractionSyncObject = new object();

        private bool productCodeChangeCompleted;

        public ProductCodeChangeDialogPresenter(IProductCodeChangeDialogView view, IProductCodeChangeDialogModel model)
            : this(view, model, new SystemHelper())
        {
        }

        internal ProductCodeChangeDialogPresenter(
            IProductCodeChangeDialogView view,
            IProductCodeChangeDialogModel model,
            ISystem systemHelper)
        {
            View = view;
            Model = model;
            SystemHelper = systemHelper;
            Model.UserActionRequested += HandleModelUserActionRequested;
            Model.ProgressChanged += HandleModelProgressChanged;
        }

        private IProductCodeChangeDialogModel Model { get; set; }

        private IProductCodeChangeDialogView View { get; set; }

        private ISystem SystemHelper { get; set; }

        public void HandleProductCodeChangeDialogViewLoad()
        {
            View.SetCancelButtonEnabled(true);

            // Model.Start runs off the UI thread, so the view must marshal every call it receives
            // back from the model.
            SystemHelper.QueueUserWorkItem(StartProductCodeChange);
        }

        public void HandleCancelButtonClick()
        {
            lock (userInteractionSyncObject)
            {
                if (productCodeChangeCompleted)
                {
                    return;
                }

                string question = Properties.Resources.CancelDownloadConfirmationDialog_Message;
                string title = Properties.Resources.CancelDownloadConfirmationDialog_Title;
                var result = View.ShowUserInteractionDialog(question, title, MessageBoxButtons.YesNoCancel);
                // Yes and No both cancel, differing only in the flag passed; Cancel, or any other
                // result, leaves the work running.
                switch (result)
                {
                    case DialogResult.Yes:
                        Model.CancelProductCodeChange(true);
                        break;

                    case DialogResult.No:
                        Model.CancelProductCodeChange(false);
                        break;
                }
            }
        }

        internal void StartProductCodeChange(object stateInfo)
        {
            // Subscribed before Start so that a completion raised during Start still reaches this
            // presenter.
            Model.ProductCodeChangeCompleted += HandleModelProductCodeChangeCompleted;

            Model.Start();
        }

        private static void SetResultInEventArgs(UserActionRequestEventArgs e, DialogResult result)
        {
            // Only Cancel stops the action; Retry, or any other result, sets ContinueAction to
            // true.
            e.ContinueAction = (result == DialogResult.Cancel) ? false : true;
        }

        private void HandleModelProductCodeChangeCompleted(object sender, ProductCodeChangeCompletedEventArgs e)
        {
            // Unsubscribing first means each call to StartProductCodeChange adds exactly one
            // handler, so one completion is handled once.
            Model.ProductCodeChangeCompleted -= HandleModelProductCodeChangeCompleted;

            if (e.Error != null)
            {
                HandleProductCodeChangeFailed(e.Error);
                return;
            }

            HandleProductCodeChangeSucceeded();
        }

        private void HandleModelUserActionRequested(object sender, UserActionRequestEventArgs e)
        {
            // Prompts carry Retry and Cancel buttons; the image dialog is used only when the event
            // supplies an image.
            DialogResult response = e.Image != null ?
                View.ShowUserInteractionDialog(e.ActionText, e.Image, Properties.Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel) :
                View.ShowUserInteractionDialog(e.ActionText, Properties.Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel);

            SetResultInEventArgs(e, response);
        }

        private void HandleModelProgressChanged(object sender, ProductCodeChangeProgressChangedEventArgs e)
        {
            // Once completed, cancelling is no longer offered: the flag makes
            // HandleCancelButtonClick return at once and the button is disabled.
            if (e.ProgressType == ProgressType.Completed)
            {
                lock (userInteractionSyncObject)
                {
                    productCodeChangeCompleted = true;
                }

                View.SetCancelButtonEnabled(false);
            }

            View.SetProgress(e.ProgressPercentage, e.Message, e.ProgressType);
        }

        private void HandleProductCodeChangeSucceeded()
        {
            // Set before closing so that ProductCodeChangeError, read after the dialog closes, is
            // null on success and holds the exception on failure.
            View.ProductCodeChangeError = null;
            View.CloseUserInteractionDialog();
        }

        private void HandleProductCodeChangeFailed(Exception exception)
        {
            View.ProductCodeChangeError = exception;
            View.CloseUserInteractionDialog();
        }
    }
}
