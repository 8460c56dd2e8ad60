/*
 * Connects the recovery dialog view to the model. It relays model progress to the view and shows a
 * retry/cancel dialog for each user action request, writing the answer back to the request. When
 * recovery completes it closes the dialog, passing the error or null. Recovery starts on a queued
 * work item when the view loads. A lock keeps the cancel confirmation and the disabling of Cancel
 * at the end of a phase from overlapping.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.SirrahRecovery.DataPackages;
using Nokia.CareSuite.PlugIns.SirrahRecovery.EventArgs;

namespace Nokia.CareSuite.PlugIns.SirrahRecovery.RecoveryDialog
{
    public class RecoveryDialogPresenter
    {
        /// <summary>
        /// Held while the cancel confirmation is open and while Cancel is being disabled on a
        /// Completed progress report.
        /// </summary>
        readonly object userInteractionSyncObject = new object();

        public RecoveryDialogPresenter(IRecoveryDialogView view, IRecoveryDialogModel model)
           : this(view, model, new SystemHelper())
        {
        }

        /// <summary>
        /// UserActionRequested and ProgressChanged stay subscribed for the presenter's whole life;
        /// RecoveryCompleted is subscribed only for the length of a run.
        /// </summary>
        internal RecoveryDialogPresenter(IRecoveryDialogView view, IRecoveryDialogModel model, ISystem systemHelper)
        {
            View = view;
            Model = model;
            SystemHelper = systemHelper;

            Model.UserActionRequested += HandleModelUserActionRequested;
            Model.ProgressChanged += HandleModelProgressChanged;
        }

        private IRecoveryDialogModel Model { get; set; }

        private IRecoveryDialogView View { get; set; }

        private ISystem SystemHelper { get; set; }

        /// <summary>
        /// Enables Cancel, then starts recovery off the calling thread.
        /// </summary>
        public void HandleRecoveryDialogViewLoad()
        {
            View.SetCancelButtonEnabled(true);

            SystemHelper.QueueUserWorkItem(StartRecovery);
        }

        public void HandleCancelButtonClick()
        {
            string message = Properties.Resources.CancelDownloadConfirmationDialog_Message;
            string caption = Properties.Resources.CancelDownloadConfirmationDialog_Title;

            DialogResult result;
            // Completed may hold the lock while it disables Cancel; a click arriving then is dropped.
            if (!Monitor.TryEnter(userInteractionSyncObject))
            {
                return;
            }
            try
            {
                result = View.ShowUserInteractionDialog(message, caption, MessageBoxButtons.YesNoCancel);

                // Yes calls CancelRecovery with continueDownload true, No calls it with false, and
                // a Cancel answer changes nothing.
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
            finally
            {
                Monitor.Exit(userInteractionSyncObject);
            }
        }

        internal void StartRecovery(object stateInfo)
        {
            // Subscribes before Start because Start reports a start failure through this event
            // straight away.
            Model.RecoveryCompleted += HandleModelRecoveryCompleted;
            Model.Start();
        }

        private static void SetResultInEventArgs(UserActionRequestEventArgs e, DialogResult result)
        {
            // Retry, or any answer other than Cancel, continues; Cancel makes the model abort.
            e.ContinueAction = result != DialogResult.Cancel;
        }

        private void HandleModelRecoveryCompleted(object sender, RecoveryCompletedEventArgs e)
        {
            // Unsubscribing first means one run closes the dialog only once.
            Model.RecoveryCompleted -= HandleModelRecoveryCompleted;
            
            if (e.Error != null)
            {
                HandleRecoveryFailed(e.Error);
            }
            else
            {
                HandleRecoverySucceeded();
            }            
        }        

        private void HandleModelUserActionRequested(object sender, UserActionRequestEventArgs e)
        {
            DialogResult result;

            if (e.Image != null)
            {
                result = View.ShowUserInteractionDialog(e.ActionText, e.Image, Properties.Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel);
            }
            else
            {
                result = View.ShowUserInteractionDialog(e.ActionText, Properties.Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel);
            }

            SetResultInEventArgs(e, result);
        }

        private void HandleModelProgressChanged(object sender, RecoveryProgressChangedEventArgs e)
        {
            if (e.ProgressType == ProgressType.Completed)
            {
                // Waits for an open cancel confirmation to close before Cancel is disabled.
                lock (userInteractionSyncObject)
                {
                    View.SetCancelButtonEnabled(false);
                }
            }            
            View.SetProgress(e.ProgressPercentage, e.Message, e.ProgressType);
        }                

        private void HandleRecoverySucceeded()
        {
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
