namespace Nokia.CareSuite.PlugIns.DeltaRecovery.RecoveryDialog
{
    using System;
    using Nokia.CareSuite.PlugIns.DeltaRecovery.EventArgs;
    using Nokia.CareSuite.PlugIns.DeltaRecovery.Properties;
    using System.Windows.Forms;

    /// <summary>
    /// The presenter of <see cref="IRecoveryDialogView"/>.
    /// </summary>
    public class RecoveryDialogPresenter
    {
        /// <summary>
        /// Serializes the cancel confirmation against disabling the cancel button on completion, so
        /// the button cannot be turned off while the confirmation is open.
        /// </summary>
        private readonly object userInteractionSyncObject = new object();

        private bool recoveryCompleted;

        /// <summary>Initializes a new instance of the <see cref="RecoveryDialogPresenter"/> class.</summary>
        /// <param name="view">The view.</param>
        /// <param name="model">The model.</param>
        public RecoveryDialogPresenter(IRecoveryDialogView view, IRecoveryDialogModel model)
            : this(view, model, new SystemHelper())
        {
        }

        /// <summary>Initializes a new instance of the <see cref="RecoveryDialogPresenter"/> class.</summary>
        /// <param name="view">The view.</param>
        /// <param name="model">The model.</param>
        /// <param name="systemHelper">The system helper.</param>
        internal RecoveryDialogPresenter(IRecoveryDialogView view, IRecoveryDialogModel model, ISystem systemHelper)
        {
            this.View = view;
            this.Model = model;
            this.SystemHelper = systemHelper;
            // Subscribed for the presenter's whole lifetime and never removed; only the completion
            // handler is attached and detached per run.
            this.Model.UserActionRequested += this.HandleModelUserActionRequested;
            this.Model.ProgressChanged += this.HandleModelProgressChanged;
        }

        /// <summary>Gets or sets the model.</summary>
        private IRecoveryDialogModel Model { get; set; }

        /// <summary>Gets or sets the view.</summary>
        private IRecoveryDialogView View { get; set; }

        /// <summary>Gets or sets the system helper.</summary>
        private ISystem SystemHelper { get; set; }

        /// <summary>
        /// Handles event load of recovery dialog's view.
        /// </summary>
        public void HandleRecoveryDialogViewLoad()
        {
            // Cancel stays usable until the model reports Completed progress.
            this.View.SetCancelButtonEnabled(true);
            // Runs the recovery on a thread-pool thread so the UI thread stays free; every model
            // event therefore arrives off the UI thread and the view marshals it back.
            this.SystemHelper.QueueUserWorkItem(this.StartRecovery);
        }

        /// <summary>
        /// Handles click event of cancel button.
        /// </summary>
        public void HandleCancelButtonClick()
        {
            // Holding this lock while the modal confirmation is open makes a concurrent Completed
            // progress wait until the technician answers.
            lock (this.userInteractionSyncObject)
            {
                if (this.recoveryCompleted)
                {
                    return;
                }

                string message = Resources.CancelDownloadConfirmationDialog_Message;
                string caption = Resources.CancelDownloadConfirmationDialog_Title;
                DialogResult result = this.View.ShowUserInteractionDialog(message, caption, MessageBoxButtons.YesNoCancel);

                switch (result)
                {
                    // Yes and No both cancel, differing only in the flag passed to the model;
                    // Cancel, or any other result, leaves the recovery running.
                    case DialogResult.Yes:
                        this.Model.CancelRecovery(true);
                        break;

                    case DialogResult.No:
                        this.Model.CancelRecovery(false);
                        break;
                }
            }
        }

        /// <summary>Starts the recovery.</summary>
        /// <param name="stateInfo">The state information.</param>
        internal void StartRecovery(object stateInfo)
        {
            // Attached immediately before Start so that a completion raised during Start is still
            // observed.
            this.Model.RecoveryCompleted += this.HandleModelRecoveryCompleted;
            this.Model.Start();
        }

        /// <summary>Sets the result in event args.</summary>
        /// <param name="e">The event arguments that contains result of user action.</param>
        /// <param name="result">The result.</param>
        private static void SetResultInEventArgs(UserActionRequestEventArgs e, DialogResult result)
        {
            // Retry and any other non-Cancel result let the model continue; only Cancel stops it.
            e.ContinueAction = result != DialogResult.Cancel;
        }

        /// <summary>Handles event when recovery is completed.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The arguments that contains result of recovery.</param>
        private void HandleModelRecoveryCompleted(object sender, RecoveryCompletedEventArgs e)
        {
            // Detached first so one run closes the dialog only once, even if the model raises
            // completion again.
            this.Model.RecoveryCompleted -= this.HandleModelRecoveryCompleted;
            if (e.Error != null)
            {
                this.HandleRecoveryFailed(e.Error);
            }
            else
            {
                this.HandleRecoverySucceeded();
            }
        }

        /// <summary>Handles event when user action is requested.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments that contains action text for user input.</param>
        private void HandleModelUserActionRequested(object sender, UserActionRequestEventArgs e)
        {
            // Raised on the worker thread; the view call blocks it until the technician answers,
            // so the model waits for the answer.
            DialogResult result = e.Image != null
                ? this.View.ShowUserInteractionDialog(e.ActionText, e.Image, Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel)
                : this.View.ShowUserInteractionDialog(e.ActionText, Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel);

            SetResultInEventArgs(e, result);
        }

        /// <summary>Handles event when progress in changed.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The arguments that contains progress.</param>
        private void HandleModelProgressChanged(object sender, RecoveryProgressChangedEventArgs e)
        {
            // Once completion is reported, cancelling is no longer offered; the lock keeps this
            // from happening while a cancel confirmation is open.
            if (e.ProgressType == ProgressType.Completed)
            {
                lock (this.userInteractionSyncObject)
                {
                    this.recoveryCompleted = true;
                }

                this.View.SetCancelButtonEnabled(false);
            }

            this.View.SetProgress(e.ProgressPercentage, e.Message, e.ProgressType);
        }

        /// <summary>Handles event when recovery is succeeded.</summary>
        private void HandleRecoverySucceeded()
        {
            // Cleared on success so the caller never sees an error left by an earlier run.
            this.View.RecoveryError = null;
            this.View.CloseUserInteractionDialog();
        }

        /// <summary>Handles event when recovery is failed.</summary>
        /// <param name="exception">The exception.</param>
        private void HandleRecoveryFailed(Exception exception)
        {
            // Set before closing so the caller can read the failure once the dialog returns.
            this.View.RecoveryError = exception;
            this.View.CloseUserInteractionDialog();
        }
    }
}
