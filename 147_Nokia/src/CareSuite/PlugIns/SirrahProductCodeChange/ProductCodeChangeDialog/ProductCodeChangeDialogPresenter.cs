/*
 * Runs a product code change behind a dialog by connecting a view to a model. When the view loads,
 * Cancel is enabled and StartProductCodeChange is queued through the system helper; it subscribes
 * to completion and starts the model. Model events then drive the view: user action requests open
 * a Retry/Cancel prompt whose answer is written back into the event arguments, progress updates
 * are forwarded, and completion hands the error (or null) to the view and closes the dialog. The
 * Cancel click and the Completed progress event share a lock and a flag, so no cancel confirmation
 * is shown once completion has been reported.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.EventArgs;
using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.Properties;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.ProductCodeChangeDialog
{
    /// <summary>
    /// Represents the download presenter.
    /// </summary>
    public class ProductCodeChangeDialogPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductCodeChangeDialogPresenter"/> class.
        /// </summary>
        /// <param name="view">The view</param>
        /// <param name="model">The download model.</param>
        public ProductCodeChangeDialogPresenter(IProductCodeChangeDialogView view, IProductCodeChangeDialogModel model)
            : this(view, model, new SystemHelper())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductCodeChangeDialogPresenter"/> class.
        /// </summary>
        /// <param name="view">The view</param>
        /// <param name="model">The download model</param>
        /// <param name="systemHelper">The system helper</param>
        internal ProductCodeChangeDialogPresenter(IProductCodeChangeDialogView view, IProductCodeChangeDialogModel model, ISystem systemHelper)
        {
            this.View = view;
            this.Model = model;
            this.SystemHelper = systemHelper;
            // These two handlers stay attached for the presenter's lifetime, unlike the completion
            // handler, which is attached per run in StartProductCodeChange.
            this.Model.UserActionRequested += this.HandleModelUserActionRequested;
            this.Model.ProgressChanged += this.HandleModelProgressChanged;
        }

        #region Private properties

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        private IProductCodeChangeDialogModel Model { get; set; }

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>The view.</value>
        private IProductCodeChangeDialogView View { get; set; }

        private ISystem SystemHelper
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Handles the product code change dialog view load.
        /// </summary>
        public void HandleProductCodeChangeDialogViewLoad()
        {
            this.View.SetCancelButtonEnabled(true);
            // Start goes through the helper's QueueUserWorkItem rather than being called inline,
            // so model events may arrive on a different thread than this load handler.
            this.SystemHelper.QueueUserWorkItem(this.StartProductCodeChange);
        }

        /// <summary>
        /// Handles the cancel button click.
        /// </summary>
        public void HandleCancelButtonClick()
        {
            // The lock is held while the confirmation dialog is open, so a Completed progress
            // event waits at its own lock until the user answers.
            lock (this.userInteractionSyncObject)
            {
                if (this.productCodeChangeCompleted)
                {
                    return;
                }

                string message = Resources.CancelDownloadConfirmationDialog_Message;
                string title = Resources.CancelDownloadConfirmationDialog_Title;
                DialogResult result = this.View.ShowUserInteractionDialog(
                    message,
                    title,
                    MessageBoxButtons.YesNoCancel);

                // Yes and No both cancel, with different arguments; Cancel or any other result
                // makes no call, and the change keeps running.
                switch (result)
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

        #region Internal methods

        /// <summary>
        /// Starts the product code change.
        /// </summary>
        /// <param name="stateInfo">The state information.</param>
        internal void StartProductCodeChange(object stateInfo)
        {
            // The handler is attached before Start so that a completion raised during Start still
            // reaches it; the handler detaches itself, so each run subscribes exactly once.
            this.Model.ProductCodeChangeCompleted += this.HandleModelProductCodeChangeCompleted;
            this.Model.Start();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Sets the result in event arguments.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        /// <param name="result">The result.</param>
        private static void SetResultInEventArgs(UserActionRequestEventArgs e, DialogResult result)
        {
            // Only Cancel stops the action; Retry, or any other result such as None, sets
            // ContinueAction to true.
            e.ContinueAction = result != DialogResult.Cancel;
        }

        private void HandleModelProductCodeChangeCompleted(
            object sender,
            ProductCodeChangeCompletedEventArgs e)
        {
            // Detaching first means a later StartProductCodeChange adds the handler again without
            // doubling it.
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

        private void HandleModelUserActionRequested(
            object sender,
            UserActionRequestEventArgs e)
        {
            // An image in the request selects the overload that shows it; both branches use the
            // feature display name as title and Retry/Cancel buttons.
            DialogResult result = e.Image != null ? View.ShowUserInteractionDialog(e.ActionText, e.Image, Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel) : View.ShowUserInteractionDialog(e.ActionText, Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel);
            SetResultInEventArgs(e, result);
        }

        private void HandleModelProgressChanged(
            object sender,
            ProductCodeChangeProgressChangedEventArgs e)
        {
            if (e.ProgressType == ProgressType.Completed)
            {
                lock (this.userInteractionSyncObject)
                {
                    // Setting the flag under the lock means a Cancel click arriving after this
                    // point returns without prompting.
                    this.productCodeChangeCompleted = true;
                }

                this.View.SetCancelButtonEnabled(false);
            }

            // Every progress event is forwarded, including Completed, after the Cancel button has
            // been disabled.
            this.View.SetProgress(e.ProgressPercentage, e.Message, e.ProgressType);
        }

        private void HandleProductCodeChangeSucceeded()
        {
            // A null error tells the view that the change succeeded.
            this.View.ProductCodeChangeError = null;
            this.View.CloseUserInteractionDialog();
        }

        private void HandleProductCodeChangeFailed(Exception exception)
        {
            this.View.ProductCodeChangeError = exception;
            this.View.CloseUserInteractionDialog();
        }

        #endregion

        private readonly object userInteractionSyncObject = new object();

        private bool productCodeChangeCompleted;
    }
}
