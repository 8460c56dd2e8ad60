/*
 * Declares the recovery dialog model that RecoveryDialogPresenter drives: Start, a CancelRecovery
 * that takes a continue-download flag, and five events for progress, user prompts, completion,
 * download progress and download completion.
 */
using System;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiRecovery.EventArgs;

namespace Nokia.CareSuite.PlugIns.PapiRecovery.RecoveryDialog
{
    public interface IRecoveryDialogModel
    {
        event EventHandler<RecoveryProgressChangedEventArgs> ProgressChanged;

        event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted;

        event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadCompleted;

        event EventHandler<ProgressChangedEventArgs> DownloadProgressChanged;

        void Start();

        void CancelRecovery(bool continueDownload);
    }
}
