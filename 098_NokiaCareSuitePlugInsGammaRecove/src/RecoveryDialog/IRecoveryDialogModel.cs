using System;
using Nokia.CareSuite.PlugIns.GammaRecovery.EventArgs;

namespace Nokia.CareSuite.PlugIns.GammaRecovery.RecoveryDialog
{
    /// <summary>
    /// Model for <see cref="RecoveryDialogForm"/>.
    /// </summary>
    public interface IRecoveryDialogModel
    {
        /// <summary>
        /// Occurs when progress changes.
        /// </summary>
        event EventHandler<RecoveryProgressChangedEventArgs> ProgressChanged;
        
        /// <summary>
        /// Occurs when user action is requested.
        /// </summary>
        event EventHandler<UserActionRequestEventArgs> UserActionRequested;
        
        /// <summary>
        /// Occurs when recovery is completed.
        /// </summary>
        event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted;

        /// <summary>
        /// Starts the recovery process.
        /// </summary>
        void Start();

        /// <summary>
        /// Schedules recovery process cancellation. 
        /// Recovery will start its shutdown process the next time it checks the cancellation flag.
        /// </summary>
        /// <param name="continueDownload">
        ///  if set to <c>true</c> indicates that the download of the selected software should continue.
        /// </param>
        void CancelRecovery(bool continueDownload);
    }
}
