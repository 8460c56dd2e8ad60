/*
 * Pairs a recovery dialog model that runs a recovery with the view that displays it. The model
 * reports download progress, recovery progress, requests for user action and completion through
 * four events. The view shows progress of a given ProgressType, prompts the user and enables
 * cancelling.
 */
using System;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.WezenRecovery.EventArgs;
using System.Windows.Forms;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.WezenRecovery.RecoveryDialog
{
    public interface IRecoveryDialogModel
    {
        event EventHandler<ProgressChangedEventArgs> DownloadProgressChanged;
        event EventHandler<RecoveryProgressChangedEventArgs> ProgressChanged;
        event EventHandler<UserActionRequestEventArgs> UserActionRequested;
        event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted;

        void Start();
        /// <summary>
        /// The flag tells the model whether a running download should go on after the recovery is
        /// cancelled.
        /// </summary>
        void CancelRecovery(Boolean continueDownload);
    }
    
    public interface IRecoveryDialogView
    {
        /// <summary>
        /// Readable and settable, so the error of a failed recovery can be stored on the view and
        /// read back.
        /// </summary>
        Exception RecoveryError { get; set; }

        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);
        /// <summary>
        /// Same prompt as the overload above, with an image shown beside the message.
        /// </summary>
        DialogResult ShowUserInteractionDialog(string message, Image image, string title, MessageBoxButtons buttons);

        void SetProgress(int progressPercentage, string message, ProgressType progressType);

        void CloseUserInteractionDialog();

        void SetCancelButtonEnabled(Boolean enabled);
    }
}

namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    /// <summary>
    /// Classifies a progress update as ongoing, ended in failure, or finished.
    /// </summary>
    public enum ProgressType
    {
        Normal,
        Faulted,
        Completed
    }
}
