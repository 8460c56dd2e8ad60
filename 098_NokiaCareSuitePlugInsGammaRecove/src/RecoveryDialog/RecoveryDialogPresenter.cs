using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.GammaRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.GammaRecovery.Properties;

namespace Nokia.CareSuite.PlugIns.GammaRecovery.RecoveryDialog
{
    using System.Threading;

    /// <summary>
    /// This class represents The RecoveryDialog Presenter.
    /// </summary>
    public class RecoveryDialogPresenter
    {
        private readonly object userInteractionSyncObject = new object();

        private bool recoveryCompleted;

        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryDialogPresenter"/> class.
        /// </summary>
        /// <param name="view">View which initialized this instance.</param>
        /// <param name="model">The model object.</param>
        public RecoveryDialogPresenter(IRecoveryDialogView view, IRecoveryDialogModel model)
            : this(view, model, new SystemHelper())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryDialogPresenter"/> class.
        /// </summary>
        /// <param name="view">View which initialized this instance.</param>
        /// <param name="model">The model object.</param>
        /// <param name="systemHelper">SystemHelper reference</param>
        internal RecoveryDialogPresenter(IRecoveryDialogView view, IRecoveryDialogModel model, ISystem systemHelper)
        {
            View = view;
            Model = model;
            this.SystemHelper = systemHelper;
            Model.UserActionRequested += HandleModelUserActionRequested;
            Model.ProgressChanged += HandleModelProgressChanged;
        }

        private IRecoveryDialogModel Model
        {
            get;
            set;
        }

        private IRecoveryDialogView View
        {
            get;
            set;
        }

        private ISystem SystemHelper
        {
            get;
            set;
        }

        #region Presenter-specific Event Handlers

        /// <summary>
        /// Represents the handler method for View Load Event.
        /// </summary>        
        public void HandleRecoveryDialogViewLoad()
        {
            View.SetCancelButtonEnabled(true);
            lock (userInteractionSyncObject)
            {
                recoveryCompleted = false;
            }
            // Recovery runs on a pool thread so the dialog stays responsive; every view call made
            // from the model's events must therefore marshal to the UI thread.
            this.SystemHelper.QueueUserWorkItem(new WaitCallback(StartRecovery));
        }

        /// <summary>
        /// Represents the handler method for the View's Cancel Button Click event.
        /// </summary>
        public void HandleCancelButtonClick()
        {
            // The lock keeps the cancel confirmation and the disabling of the cancel button on
            // completion from overlapping; once the model reports Completed, a pending click
            // no longer starts a confirmation.
            lock (userInteractionSyncObject)
            {
                if (recoveryCompleted)
                {
                    return;
                }

                string Message = Resources.CancelDownloadConfirmationDialog_Message;
                string Title = Resources.CancelDownloadConfirmationDialog_Title;
                // Yes and No both cancel, passing true or false to the model; Cancel, or any other
                // result, leaves recovery running.
                DialogResult result = View.ShowUserInteractionDialog(Message, Title, MessageBoxButtons.YesNoCancel);
                switch (result)
                {
                    case DialogResult.Yes:
                        Model.CancelRecovery(true);
                        break;

                    case DialogResult.No:
                        Model.CancelRecovery(false);
                        break;
                }
            }
        }

        #endregion Presenter-specific Event Handlers

        /// <summary>
        /// Starts the recovery process.
        /// </summary>
        internal void StartRecovery(object stateInfo)
        {
            // Subscribed on the worker thread just before Start, so completion is reported only
            // for this run; the handler removes itself when it fires.
            Model.RecoveryCompleted += HandleModelRecoveryCompleted;
            Model.Start();
        }

        private static void SetResultInEventArgs(UserActionRequestEventArgs e, DialogResult result)
        {
            // Only Cancel stops the action, so OK, Retry and any other result all set
            // ContinueAction to true.
            e.ContinueAction = result != DialogResult.Cancel;
        }

        #region Model Event Handlers

        private void HandleModelRecoveryCompleted(object sender, RecoveryCompletedEventArgs e)
        {
            Model.RecoveryCompleted -= HandleModelRecoveryCompleted;
            // A non-null error is kept on the view before closing, so the caller can tell failure
            // from success after the dialog ends.
            if (e.Error != null)
            {
                HandleRecoveryFailed(e.Error);
                return;
            }

            HandleRecoverySucceeded();
        }

        private void HandleModelUserActionRequested(object sender, UserActionRequestEventArgs e)
        {
            // A request to reconnect the phone offers Retry/Cancel; every other request offers
            // OK/Cancel.
            var constructedMessageBoxIcon = e.ActionRequest == RecoveryActionRequest.ReconnectTheDevice ? MessageBoxButtons.RetryCancel : MessageBoxButtons.OKCancel;
            DialogResult result = e.Image != null ? 
                View.ShowUserInteractionDialog(e.ActionText, e.Image, Resources.Feature_DisplayName, constructedMessageBoxIcon) :
                View.ShowUserInteractionDialog(e.ActionText, Resources.Feature_DisplayName, constructedMessageBoxIcon);
            SetResultInEventArgs(e, result);
        }

        private void HandleModelProgressChanged(object sender, RecoveryProgressChangedEventArgs e)
        {
            if (e.ProgressType == ProgressType.Completed)
            {
                lock (userInteractionSyncObject)
                {
                    recoveryCompleted = true;
                }

                // Once recovery reports Completed, cancelling no longer has any effect, so the
                // button is disabled before the final progress is shown.
                View.SetCancelButtonEnabled(false);
            }

            View.SetProgress(e.ProgressPercentage, e.Message, e.ProgressType);
        }

        private void HandleRecoverySucceeded()
        {
            // Cleared on success so an error set earlier does not outlive this run.
            View.RecoveryError = null;
            View.CloseUserInteractionDialog();
        }

        private void HandleRecoveryFailed(Exception exception)
        {
            View.RecoveryError = exception;
            View.CloseUserInteractionDialog();
        }

        #endregion Model Event Handlers
    }
}
