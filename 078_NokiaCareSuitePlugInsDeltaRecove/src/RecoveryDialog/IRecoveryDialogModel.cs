/*
 * Defines the recovery dialog's model. Start begins the recovery, and progress, requests for user
 * action and completion come back as events. CancelRecovery takes a flag for whether the download
 * continues.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRecovery.RecoveryDialog
{
    using System;
    using DeltaRecovery.EventArgs;

    public interface IRecoveryDialogModel
    {
        event EventHandler<RecoveryProgressChangedEventArgs> ProgressChanged;
          
        event EventHandler<UserActionRequestEventArgs> UserActionRequested;
        
        event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted;

        void Start();

        void CancelRecovery(bool continueDownload);
    }
}
