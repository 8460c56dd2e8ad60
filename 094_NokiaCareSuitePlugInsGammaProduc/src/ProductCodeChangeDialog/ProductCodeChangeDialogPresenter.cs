/*
 * Connects the dialog view to the product code change model. The constructor subscribes to the
 * model's user-action and progress events. Loading the view enables Cancel and queues
 * StartProductCodeChange through ISystem, so the model runs off the UI thread. The view is driven
 * from model events: a Completed progress report disables Cancel, and the completion event stores
 * any error on the view and closes it. The cancel handler and the progress handler share a lock
 * around the completion flag.
 */
namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange.ProductCodeChangeDialog
{
    using System;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.GammaProductCodeChange.EventArgs;

    /// <summary>
    /// Class handles all interaction with product code change dialog.
    /// </summary>
    public class ProductCodeChangeDialogPresenter
    {
        /// <summary>
        /// Guards productCodeChangeCompleted between the cancel click and the progress handler,
        /// which may run on another thread.
        /// </summary>
        private readonly object userInteractionSyncObject = new object();

        /// <summary>
        /// Set once, when a Completed progress report arrives, and never reset; after that, cancel
        /// clicks are ignored.
        /// </summary>
        private bool productCodeChangeCompleted;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductCodeChangeDialogPresenter" /> classw.
        /// </summary>
        /// <param name="view">Instance of the Product code change dialog view.</param>
        /// <param name="model">Instance of the Product code change dialog model.</param>
        public ProductCodeChangeDialogPresenter(IProductCodeChangeDialogView view, IProductCodeChangeDialogModel model)
            : this(view, model, new SystemHelper())
        {
        }

        /// <summary>
        /// Lets a caller supply ISystem. Only the completion event is subscribed later, in
        /// StartProductCodeChange.
        /// </summary>
        internal ProductCodeChangeDialogPresenter(IProductCodeChangeDialogView view, IProductCodeChangeDialogModel model, ISystem systemHelper)
        {
            this.View = view;
            this.Model = model;
            this.SystemHelper = systemHelper;
            this.Model.UserActionRequested += this.HandleModelUserActionRequested;
            this.Model.ProgressChanged += this.HandleModelProgressChanged;
        }

        private IProductCodeChangeDialogModel Model { get; set; }

        private IProductCodeChangeDialogView View { get; set; }

        private ISystem SystemHelper { get; set; }

        /// <summary>
        /// Handles the product code change dialog view loaded event.
        /// </summary>
        public void HandleProductCodeChangeDialogViewLoad()
        {
            this.View.SetCancelButtonEnabled(true);
            // Goes through ISystem instead of ThreadPool directly, so the work-queueing step can
            // be replaced.
            this.SystemHelper.QueueUserWorkItem(this.StartProductCodeChange);
        }

        /// <summary>
        /// Handles the cancel button click event.
        /// </summary>
        public void HandleCancelButtonClick()
        {
            // The lock is held while the confirmation dialog is open, so a Completed progress
            // report waits at its own lock until the user answers.
            lock (this.userInteractionSyncObject)
            {
                if (this.productCodeChangeCompleted)
                {
                    return;
                }

                string message = Properties.Resources.CancelDownloadConfirmationDialog_Message;
                string title = Properties.Resources.CancelDownloadConfirmationDialog_Title;
                
                DialogResult dialogResult = this.View.ShowUserInteractionDialog(message, title, MessageBoxButtons.YesNoCancel);

                // Any result other than Yes or No, such as Cancel, leaves the change running
                // untouched.
                switch (dialogResult)
                {
                    case DialogResult.Yes:
                        this.Model.CancelProductCodeChange(true);
                        break;
                    case DialogResult.No:
                        this.Model.CancelProductCodeChange(false);
                        break;
                }
            }
        }

        internal void StartProductCodeChange(object stateInfo)
        {
            // Subscribed before Start, so a completion raised inside Start is still handled.
            this.Model.ProductCodeChangeCompleted += this.HandleModelProductCodeChangeCompleted;
            this.Model.Start();
        }

        private static void SetResultInEventArgs(UserActionRequestEventArgs e, DialogResult result)
        {
            // Retry gives true and Cancel gives false. The view also returns Cancel when showing
            // the dialog throws, so a failed dialog stops the action.
            e.ContinueAction = result != DialogResult.Cancel;
        }

        private void HandleModelProductCodeChangeCompleted(object sender, ProductCodeChangeCompletedEventArgs e)
        {
            // Unsubscribing here makes the handler run once per start.
            this.Model.ProductCodeChangeCompleted -= this.HandleModelProductCodeChangeCompleted;

            if (e.Error != null)
            {
                this.HandleProductCodeChangeFailed(e.Error);
            }
            else
            {
                this.HandleProductCodeChangeSucceeded();
            }
        }

        private void HandleModelUserActionRequested(object sender, UserActionRequestEventArgs e)
        {
            // The image overload is used only when the model supplies an image; both overloads use
            // the feature display name as the title.
            DialogResult razDialogResult = e.Image != null ? this.View.ShowUserInteractionDialog(e.ActionText, e.Image, Properties.Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel) : this.View.ShowUserInteractionDialog(e.ActionText, Properties.Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel);
            SetResultInEventArgs(e, razDialogResult);
        }

        private void HandleModelProgressChanged(object sender, ProductCodeChangeProgressChangedEventArgs e)
        {
            if (e.ProgressType == ProgressType.Completed)
            {
                lock (this.userInteractionSyncObject)
                {
                    // The flag is set before the button is disabled, so a click that arrives
                    // afterwards sees completion.
                    this.productCodeChangeCompleted = true;
                }

                this.View.SetCancelButtonEnabled(false);
            }

            // Runs for every report, including Completed; the view skips percentages outside 0 to
            // 100.
            this.View.SetProgress(e.ProgressPercentage, e.Message, e.ProgressType);
        }

        private void HandleProductCodeChangeSucceeded()
        {
            // Writes null, overwriting any exception a failed dialog call stored, so a reader sees
            // null after success.
            this.View.ProductCodeChangeError = null;
            this.View.CloseUserInteractionDialog();
        }

        private void HandleProductCodeChangeFailed(Exception exception)
        {
            this.View.ProductCodeChangeError = exception;
            this.View.CloseUserInteractionDialog();
        }
    }
}
