/*
 * Drives the recovery dialog between a view and a model. Loading the view starts the model on a
 * worker thread. Model events come back here to update progress, toggle the cancel button and ask
 * the user questions, and at the end the result is handed to the view. Handlers run on whatever
 * thread raises the events, so each view call marshals itself. A lock and a completed flag keep a
 * cancel confirmation from starting once completion is reported.
 */
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PelravikRecovery.EventArgs;
using System.Windows.Forms;
using DataDownloaderStrings = Nokia.CareSuite.PlugIns.PelravikRecovery.Properties.Resources;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery.RecoveryDialog
{
    public class RecoveryDialogPresenter
    {
        /// <summary>
        /// Uses the thread-pool helper. The internal overload lets the queuing helper be replaced.
        /// </summary>
        public RecoveryDialogPresenter(IRecoveryDialogView view, IRecoveryDialogModel model)
            : this(view, model, new SystemHelper())
        {
        }

        /// <summary>
        /// Guards recoveryCompleted. The cancel handler holds it for the whole confirmation dialog,
        /// so a Completed progress report waits until the user answers.
        /// </summary>
        private readonly object userInteractionSyncObject = new object();

        private bool recoveryCompleted;

        internal RecoveryDialogPresenter(IRecoveryDialogView view, IRecoveryDialogModel model, ISystem systemHelper)
        {
            View = view;
            Model = model;
            SystemHelper = systemHelper;
            // Subscribed before the view loads, so no early model event is missed. Reading the
            // product code is routed to the same user-action handler.
            Model.UserActionRequested += HandleModelUserActionRequested;
            Model.ProgressChanged += HandleModelProgressChanged;
            Model.ReadingPiaProductCodeSucceeded += HandleModelUserActionRequested;
            Model.DownloadProgressChanged += HandleDownloadProgressChanged;
            Model.DownloadCompleted += HandleDownloadCompleted;
           
        }


        private IRecoveryDialogModel Model { get; set; }

        private IRecoveryDialogView View { get; set; }

        private ISystem SystemHelper { get; set; }

        public void HandleRecoveryDialogViewLoad()
        {
            // Runs the model off the UI thread, so the dialog keeps handling messages while
            // recovery works.
            SystemHelper.QueueUserWorkItem(StartRecovery);
            View.SetProgress(0, Properties.Resources.Dialog_SetProgress_Verification, ProgressType.Normal);
            // Cancel stays disabled until the first download progress report enables it.
            View.SetCancelButtonEnabled(false);
       
          }

        public void HandleCancelButtonClick()
        {
            lock (userInteractionSyncObject)
            {
                if (recoveryCompleted)
                {
                    return;
                }

             var   text = DataDownloaderStrings.CancelDownloadConfirmationDialog_Message;
             var   title = DataDownloaderStrings.CancelDownloadConfirmationDialog_Title;
               // Yes and No both cancel, passing true or false to the model. Cancel, or closing
               // the box, leaves recovery running.
               var result = View.ShowUserInteractionDialog(text, title, MessageBoxButtons.YesNoCancel);
                switch (result)
                {
                    case DialogResult.Yes:
                        {
                           Model.CancelRecovery(true);
                        }
                        break;
                    case DialogResult.No:
                        {
                          Model.CancelRecovery(false);
                        }
                        break;
                }
            }
        }

        internal void StartRecovery(object stateInfo)
        {   
            // Subscribed before Start, so a completion raised during Start is still seen. The
            // handler removes itself, so each Start gets one completion call.
            Model.RecoveryCompleted += HandleModelRecoveryCompleted;
            Model.Start();
        }

        private static void SetResultInEventArgs(UserActionRequestEventArgs e, DialogResult result)
        {
           // Only Cancel stops the action. OK, Retry or any other answer sets ContinueAction to
           // true.
           e.ContinueAction = !(result == DialogResult.Cancel);
        }

        private void HandleModelReadingPiaSucceeded(object sender, System.EventArgs e)
        {
            View.ShowPiaReadingProductCodeSucceded("You have chosen not assigned product code for this device, do you wish to continue", Properties.Resources.Aborted, true);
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

        private void HandleDownloadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            View.SetCancelButtonEnabled(true);
            // Removes itself, so only the first download progress report touches the button.
            Model.DownloadProgressChanged -= HandleDownloadProgressChanged;
        }

        private void HandleDownloadCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            View.SetCancelButtonEnabled(false);
        }

        /// <summary>
        /// Answers the model synchronously. The view blocks this thread until the user picks a
        /// button, and the choice is written back into e for the model to read after the event
        /// returns.
        /// </summary>
        private void HandleModelUserActionRequested(object sender, UserActionRequestEventArgs e)
        {
            string text = null;
            string title = null;
            MessageBoxButtons buttons = MessageBoxButtons.RetryCancel;
            DialogResult result;

            switch (e.ActionRequest)
            {

                case RecoveryActionRequest.RemoveMemoryCard:
                    text = Properties.Resources.RemoveMemoryCardMessage;
                    title = Properties.Resources.Feature_DisplayName;
                    buttons = MessageBoxButtons.OKCancel;
                    result = View.ShowUserInteractionDialog(text, title, buttons);
                    break;

                case RecoveryActionRequest.NotSupportedProductCode:
                    text = Properties.Resources.UserInteractionText;
                    title = Properties.Resources.RecoveryUserInteractionDialog;
                    buttons = MessageBoxButtons.OKCancel;
                    result = View.ShowUserInteractionDialog(text, title, buttons);
                    break;

 
                default:
                   // Other requests show the model's own text with Retry and Cancel buttons, and
                   // use the image dialog only when the event carries an image.
                   result =  (e.Image != null) ? View.ShowUserInteractionDialog(e.ActionText, e.Image, Properties.Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel) : View.ShowUserInteractionDialog(e.ActionText, Properties.Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel);
                    break;
            }
            SetResultInEventArgs(e, result);
        }

        private void HandleModelProgressChanged(object sender, RecoveryProgressChangedEventArgs e)
        {
           if (e.ProgressType == ProgressType.Completed)
            {
                lock (userInteractionSyncObject)
                {
                    // Set under the lock, so a cancel confirmation that is already open finishes
                    // first and any later click returns without asking.
                    recoveryCompleted = true;
                }

                View.SetCancelButtonEnabled(false);
            }
            View.SetProgress(e.ProgressPercentage, e.Message, e.ProgressType);
        }

        private void HandleRecoverySucceded()
        {
            // A null error tells whoever reads RecoveryError after closing that recovery
            // succeeded. It is set before the close, so it is ready then.
            View.RecoveryError = null;
            View.CloseUserInteractionDialog();
        }

        private void HandleRecoveryFailed(System.Exception exception)
        {
            View.RecoveryError = exception;
            View.CloseUserInteractionDialog();
        }
    }
}
