using Nokia.CareSuite.PlugIns.SirrahRecovery.EventArgs;
using System;

namespace Nokia.CareSuite.PlugIns.SirrahRecovery.RecoveryDialog
{
    /// <summary>
    /// Recovery dialog model interface.
    /// </summary>
    public interface IRecoveryDialogModel
    {
        /// <summary>
        /// Raised when recovery progress changes.
        /// </summary>
        event EventHandler<RecoveryProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Raised when recovery process requires user action.
        /// </summary>
        event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        /// <summary>
        /// Raised when recovery completes.
        /// </summary>
        event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted;

        /// <summary>
        /// Stars the recovery
        /// </summary>
        void Start();

        /// <summary>
        /// Cancels the recovery
        /// </summary>
        /// <param name="continueDownload">Indicates whether to continue download after canceling recovery.</param>
        void CancelRecovery(bool continueDownload);
    }
}
