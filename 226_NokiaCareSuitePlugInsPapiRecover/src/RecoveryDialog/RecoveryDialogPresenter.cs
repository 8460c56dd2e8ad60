/*
 * Drives the USB recovery dialog: the view's Load queues the model's recovery on a thread pool
 * thread, and the model's events come back here to draw progress, prompt the user and close the
 * dialog. Model events may arrive off the UI thread; RecoveryDialogView's methods marshal to the
 * UI thread themselves. The cancel button starts disabled, is enabled on the first download
 * progress event, and is disabled again on download completion or on Completed progress. A lock
 * shared by the cancel click and the Completed progress handler keeps a cancel prompt from opening
 * after completion has been recorded.
 */
using System;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.PapiRecovery.Properties;
using Nokia.ProductApi.Firmware;
using Nokia.ProductApi.Product;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiRecovery.RecoveryDialog
{
    public class RecoveryDialogPresenter
    {
        /// <summary>
        /// Guards recoveryCompleted. The cancel prompt is shown while this lock is held, so a
        /// Completed progress event raised in the meantime waits until the user answers.
        /// </summary>
        private readonly object userInteractionSyncObject = new object();

        /// <summary>
        /// Set when the model reports ProgressType.Completed and never reset, so every later cancel
        /// click is ignored.
        /// </summary>
        private bool recoveryCompleted;

        /// <summary>
        /// Uses the real SystemHelper to queue work.
        /// </summary>
        public RecoveryDialogPresenter(IRecoveryDialogView view, IRecoveryDialogModel model)
            : this(view, model, new SystemHelper())
        {
        }

        /// <summary>
        /// Subscribes to four model events at once. RecoveryCompleted is added only in
        /// StartRecovery. In this class only DownloadProgressChanged and RecoveryCompleted are ever
        /// removed, each by its own handler.
        /// </summary>
        internal RecoveryDialogPresenter(IRecoveryDialogView view, IRecoveryDialogModel model, ISystem systemHelper)
        {
            View = view;
            Model = model;
            SystemHelper = systemHelper;
            Model.UserActionRequested += HandleModelUserActionRequested;
            Model.ProgressChanged += HandleModelProgressChanged;
            Model.DownloadProgressChanged += HandleDownloadProgressChanged;
            Model.DownloadCompleted += HandleDownloadCompleted;
        }

        private IRecoveryDialogModel Model { get; set; }

        private IRecoveryDialogView View { get; set; }

        private ISystem SystemHelper { get; set; }

        /// <summary>
        /// Called from the form's Load. StartRecovery is queued before the initial progress and
        /// button state are set, so the model may already be running when the zero progress and
        /// verification text appear.
        /// </summary>
        public void HandleRecoveryDialogViewLoad()
        {
            SystemHelper.QueueUserWorkItem(StartRecovery);

            View.SetProgress(0, Resources.Dialog_SetProgress_Verification, ProgressType.Normal);

            // Cancel stays disabled until HandleDownloadProgressChanged first runs.
            View.SetCancelButtonEnabled(false);
        }

        public void HandleCancelButtonClick()
        {
            lock (userInteractionSyncObject)
            {
                // Once Completed progress has been seen, a click returns without showing any
                // prompt.
                if (recoveryCompleted)
                {
                    return;
                }

                string message = Resources.CancelDownloadConfirmationDialog_Message;
                string title = Resources.CancelDownloadConfirmationDialog_Title;

                // Blocks until the user answers; RecoveryDialogView runs the prompt on the UI
                // thread.
                var result = View.ShowUserInteractionDialog(message, title, MessageBoxButtons.YesNoCancel);

                // Yes calls CancelRecovery(true) and No calls CancelRecovery(false). Cancel, or
                // any other result, leaves recovery running untouched.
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

        /// <summary>
        /// Runs on a thread pool thread queued by HandleRecoveryDialogViewLoad; stateInfo is
        /// ignored.
        /// </summary>
        internal void StartRecovery(object stateInfo)
        {
            // Subscribed just before Start, and the handler removes itself, so at most one
            // completion is handled per start.
            Model.RecoveryCompleted += HandleModelRecoveryCompleted;

            Model.Start();
        }

        private static void SetResultInEventArgs(UserActionRequestEventArgs e, DialogResult result)
        {
            // Every answer except Cancel continues. For example, Retry from a RetryCancel prompt
            // or OK from an OKCancel prompt gives true, and Cancel gives false.
            e.ContinueAction = result != DialogResult.Cancel;
        }

        private void HandleModelRecoveryCompleted(object sender, RecoveryCompletedEventArgs e)
        {
            // Unsubscribes first so that a repeated event cannot close the dialog twice. Error
            // then chooses between the failure and success paths.
            Model.RecoveryCompleted -= HandleModelRecoveryCompleted;

            if (e.Error != null)
            {
                HandleRecoveryFailed(e.Error);
            }
            else
            {
                HandleRecoverySucceded();
            }
        }

        /// <summary>
        /// Maps each firmware recovery action type to a prompt with its own resource text and
        /// button set, then writes the answer into e.ContinueAction. Action types not listed here
        /// leave ContinueAction as the model set it.
        /// </summary>
        private void HandleModelUserActionRequested(object sender, UserActionRequestEventArgs e)
        {
            switch (e.ActionType)
            {
                // The only case offering Retry, which maps to continue.
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_HELLOPHONE_CONNECT_TIMEOUT:
                    {
                        var result = View.ShowUserInteractionDialog(
                            Resources.UPDATE_PHONE_REVIVE_CASE2_MESSAGE,
                            Resources.UPDATE_PHONE_REVIVE_CASE2_TITLE,
                            MessageBoxButtons.RetryCancel);

                        SetResultInEventArgs(e, result);
                    }
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_HELLOPHONE_RECONNECT_TIMEOUT:
                    {
                        var result = View.ShowUserInteractionDialog(
                            Resources.RECOVERY_CONNECTION_ERROR_MESSAGE,
                            Resources.RECOVERY_CONNECTION_ERROR_TITLE,
                            MessageBoxButtons.OKCancel);

                        SetResultInEventArgs(e, result);
                    }
                    break;
                // Shares its message and title with FUUATYPE_FLASH_FAILED_UNABLE_TO_COMMUNICATE
                // below.
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_USBPORT_SEARCH_TIMEOUT:
                    {
                        var result = View.ShowUserInteractionDialog(
                           Resources.RECOVERY_VASCO_ERROR_MESSAGE,
                           Resources.RECOVERY_VASCO_ERROR_TITLE,
                           MessageBoxButtons.OKCancel);

                        SetResultInEventArgs(e, result);
                    }
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHPROG_CONNECT_TIMEOUT_FAILED_USING_ATP:
                    {
                        var result = View.ShowUserInteractionDialog(
                            Resources.RECOVERY_CONNECTION_ERROR2_MESSAGE,
                            Resources.RECOVERY_CONNECTION_ERROR2_TITLE,
                            MessageBoxButtons.OKCancel);

                        SetResultInEventArgs(e, result);
                    }
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASH_FAILED_UNABLE_TO_COMMUNICATE:
                    {
                        var result = View.ShowUserInteractionDialog(
                            Resources.RECOVERY_VASCO_ERROR_MESSAGE,
                            Resources.RECOVERY_VASCO_ERROR_TITLE,
                            MessageBoxButtons.OKCancel);

                        SetResultInEventArgs(e, result);
                    }
                    break;
                // Same text as FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER_OR_REINSERT_ATP.
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHING_ERROR_ABORT_PROCESS:
                    {
                        var result = View.ShowUserInteractionDialog(
                            Resources.UPDATE_PHONE_REVIVE_CASE4_MESSAGE,
                            Resources.UPDATE_PHONE_REVIVE_CASE4_TITLE,
                            MessageBoxButtons.OKCancel);

                        SetResultInEventArgs(e, result);
                    }
                    break;
                // OK is not Cancel, so ContinueAction becomes true.
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER:
                    {
                        // no user interaction required
                        SetResultInEventArgs(e, DialogResult.OK);
                    }
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER_OR_REINSERT_ATP:
                    {
                        var result = View.ShowUserInteractionDialog(
                            Resources.UPDATE_PHONE_REVIVE_CASE4_MESSAGE,
                            Resources.UPDATE_PHONE_REVIVE_CASE4_TITLE,
                            MessageBoxButtons.OKCancel);
                        SetResultInEventArgs(e, result);
                    }
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_PHINFO_DIFF_PHASING_PORTS:
                    {
                        var result = View.ShowUserInteractionDialog(
                            Resources.UPDATE_PHONE_RETRY_PF1_MESSAGE,
                            Resources.UPDATE_PHONE_RETRY_PF1_TITLE,
                            MessageBoxButtons.OKCancel);
                        SetResultInEventArgs(e, result);
                    }
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHING_PORT_DIFFRENT_AFTER_RESET:
                    {
                        var result = View.ShowUserInteractionDialog(
                            Resources.UPDATE_PHONE_RETRY_PF3_MESSAGE,
                            Resources.UPDATE_PHONE_RETRY_PF3_TITLE,
                            MessageBoxButtons.OKCancel);

                        SetResultInEventArgs(e, result);
                    }
                    break;

                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_RECONNECT_SETMODE_TIMEOUT:
                    {
                        var result = View.ShowUserInteractionDialog(
                            Resources.UPDATE_PHONE_REMOVE_PF1_MESSAGE,
                            Resources.UPDATE_PHONE_REMOVE_PF1_TITLE,
                            MessageBoxButtons.OKCancel);

                        SetResultInEventArgs(e, result);
                    }
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_RECONNECT_SETMODE_FAILED:
                    {
                        var result = View.ShowUserInteractionDialog(
                            Resources.UPDATE_PHONE_REMOVE_PF3_MESSAGE,
                            Resources.UPDATE_PHONE_REMOVE_PF3_TITLE,
                            MessageBoxButtons.OKCancel);

                        SetResultInEventArgs(e, result);
                    }
                    break;
            }
        }

        /// <summary>
        /// Forwards every progress report to the view. A Completed report also records completion
        /// under the lock and disables cancel before the final progress is drawn.
        /// </summary>
        private void HandleModelProgressChanged(object sender, RecoveryProgressChangedEventArgs e)
        {
            if (e.ProgressType == ProgressType.Completed)
            {
                // Waits while a cancel prompt is open, so completion is recorded only after the
                // user answers it.
                lock (userInteractionSyncObject)
                {
                    recoveryCompleted = true;
                }

                View.SetCancelButtonEnabled(false);
            }

            View.SetProgress(e.ProgressPercentage, e.Message, e.ProgressType);
        }

        private void HandleDownloadProgressChanged(object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
        {
            // Only the first download progress event gets here. It unsubscribes itself and enables
            // cancel, so later download progress never touches the button, and nothing re-enables
            // it after HandleDownloadCompleted.
            Model.DownloadProgressChanged -= HandleDownloadProgressChanged;

            View.SetCancelButtonEnabled(true);
        }

        private void HandleDownloadCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            // Disables cancel when the model reports that the download finished; e is not read.
            View.SetCancelButtonEnabled(false);
        }

        private void HandleRecoverySucceded()
        {
            // The error is cleared before closing, so RecoveryError reads null after a successful
            // recovery.
            View.RecoveryError = null;
            View.CloseUserInteractionDialog();
        }

        private void HandleRecoveryFailed(Exception exception)
        {
            // The exception is stored before closing, so it is already set when the dialog ends.
            View.RecoveryError = exception;
            View.CloseUserInteractionDialog();
        }
    }
}
