/*
 * Connects a recovery dialog view to its model. The constructor subscribes to the model's
 * progress, download-progress and user-action events. On view load, the presenter disables Cancel,
 * queues StartRecovery on a worker through ISystem, and shows the initial progress text. Model
 * events then drive the view: the first download progress enables Cancel, and a Completed progress
 * report blocks further cancel prompts. When the model reports completion, the dialog closes,
 * carrying any error. The recoveryCompleted flag is shared between the cancel handler and the
 * progress handler, guarded by userInteractionSyncObject.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.WezenRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.WezenRecovery.Properties;

namespace Nokia.CareSuite.PlugIns.WezenRecovery.RecoveryDialog
{
    /// <summary>
    /// The Recovery Dialog Presenter.
    /// </summary>
    public class RecoveryDialogPresenter
    {
        /// <summary>
        /// The cancel prompt stays open while this lock is held, so a Completed progress report
        /// waits until the user has answered.
        /// </summary>
        private readonly object userInteractionSyncObject = new object();
        private bool recoveryCompleted;
        private IRecoveryDialogModel Model { get; set; }
        private IRecoveryDialogView View { get; set; }
        private ISystem SystemHelper { get; set; }

        /// <summary>
        /// Creates an instance of the Recovery Dialog Presenter.
        /// </summary>
        /// <param name="view">An instance of <see cref="IRecoveryDialogView"/>.</param>
        /// <param name="model">An instance of <see cref="IRecoveryDialogModel"/>.</param>
        public RecoveryDialogPresenter(IRecoveryDialogView view, IRecoveryDialogModel model)
            : this(view, model, new SystemHelper())
        {
        }

        /// <summary>
        /// Creates an instance of the Recovery Dialog Presenter.
        /// </summary>
        /// <param name="view">An instance of <see cref="IRecoveryDialogView"/>.</param>
        /// <param name="model">An instance of <see cref="IRecoveryDialogModel"/>.</param>
        /// <param name="systemHelper">An instance of <see cref="ISystem"/>.</param>
        internal RecoveryDialogPresenter(IRecoveryDialogView view, IRecoveryDialogModel model, ISystem systemHelper)
        {
            View = view;
            Model = model;
            SystemHelper = systemHelper;

            Model.UserActionRequested += HandleModelUserActionRequested;
            Model.ProgressChanged += HandleModelProgressChanged;
            Model.DownloadProgressChanged += HandleDownloadProgressChanged;
        }

        /// <summary>
        /// Responds to the view load event.
        /// </summary>
        public void HandleRecoveryDialogViewLoad()
        {
            // Cancel stays disabled until the model raises its first DownloadProgressChanged
            // event.
            View.SetCancelButtonEnabled(false);
            // Recovery runs through the queued callback rather than inside the load handler, so
            // loading the view does not wait for it to finish.
            SystemHelper.QueueUserWorkItem(StartRecovery);
            View.SetProgress(0, Resources.Dialog_SetProgress_Verification, ProgressType.Normal);
        }

        /// <summary>
        /// Responds to the cancel button being clicked.
        /// </summary>
        public void HandleCancelButtonClick()
        {
            lock (userInteractionSyncObject)
            {
                // Once a Completed progress report has set this flag, Cancel no longer shows a
                // prompt or cancels anything.
                if (recoveryCompleted)
                {
                    return;
                }

                var result = View.ShowUserInteractionDialog(Resources.CancelDownloadConfirmationDialog_Message, Resources.CancelDownloadConfirmationDialog_Title, MessageBoxButtons.YesNoCancel);
                // Yes and No both cancel, passing true and false respectively to CancelRecovery,
                // while any other result leaves recovery running.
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

        internal void StartRecovery(object stateInfo)
        {
            // The completion handler is attached before Start so it is in place before the model
            // can report completion, and it detaches itself when called.
            Model.RecoveryCompleted += HandleModelRecoveryCompleted;
            Model.Start();
        }

        private static void SetResultInEventArgs(UserActionRequestEventArgs e, DialogResult result)
        {
            // For the RetryCancel prompts, Retry continues the action and Cancel stops it, since
            // every result other than Cancel counts as continue.
            e.ContinueAction = result != DialogResult.Cancel;
        }

        private void HandleModelRecoveryCompleted(object sender, RecoveryCompletedEventArgs e)
        {
            Model.RecoveryCompleted -= HandleModelRecoveryCompleted;
            
            if (e.Error != null) 
            {
                HandleRecoveryFailed(e.Error);
                return;
            }
            
            HandleRecoverySucceded();
        }
        
        private void HandleModelUserActionRequested(object sender, UserActionRequestEventArgs e)
        {
            // The image dialog is used only when the model supplies an image, and both variants
            // offer Retry and Cancel.
            var result = e.Image != null ?
                View.ShowUserInteractionDialog(e.ActionText, e.Image, Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel) :
                View.ShowUserInteractionDialog(e.ActionText, Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel);

            SetResultInEventArgs(e, result);
        }

        private void HandleDownloadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            View.SetCancelButtonEnabled(true);
            // Unsubscribing after the first event means Cancel is enabled only once, and later
            // download progress is ignored here.
            Model.DownloadProgressChanged -= HandleDownloadProgressChanged;
        }

        private void HandleModelProgressChanged(object sender, RecoveryProgressChangedEventArgs e)
        {
            if (e.ProgressType == ProgressType.Completed)
            {
                lock (userInteractionSyncObject)
                {
                    recoveryCompleted = true;
                }

                // Cancel is disabled again after completion, matching the flag set above.
                View.SetCancelButtonEnabled(false);
            }

            View.SetProgress(e.ProgressPercentage, e.Message, e.ProgressType);
        }
        
        private void HandleRecoverySucceded()
        {
            // A null RecoveryError marks success for code that reads the view after it closes,
            // while a failure stores the exception instead.
            View.RecoveryError = null;
            View.CloseUserInteractionDialog();
        }

        private void HandleRecoveryFailed(Exception exception)
        {
            View.RecoveryError = exception;
            View.CloseUserInteractionDialog();
        }
    }
}
