using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PelravikRecovery.EventArgs;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery.RecoveryDialog
{
    /// <summary>
    /// The recovery dialog's model: the download of the data package and the flashing.
    /// </summary>
    public interface IRecoveryDialogModel
    {
        event EventHandler<RecoveryProgressChangedEventArgs> ProgressChanged;

        event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted;

        event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadCompleted;

        event EventHandler<ProgressChangedEventArgs> DownloadProgressChanged;

        event EventHandler<UserActionRequestEventArgs> ReadingPiaProductCodeSucceeded;

        void Start();

        void CancelRecovery(bool continueDownload);
    }

    /// <summary>
    /// The recovery dialog's view, as its presenter drives it.
    /// </summary>
    public interface IRecoveryDialogView
    {
        Exception RecoveryError { set; }

        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);

        DialogResult ShowUserInteractionDialog(string message, Image image, string title, MessageBoxButtons buttons);

        void ShowPiaReadingProductCodeSucceded(string message, Image icon, bool recovery);

        void SetProgress(int progressPercentage, string message, ProgressType progressType);

        void CloseUserInteractionDialog();

        void SetCancelButtonEnabled(bool enabled);
    }
}

namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    /// <summary>
    /// Kind of a progress step of the recovery.
    /// </summary>
    public enum ProgressType
    {
        Normal,
        Faulted,
        Completed
    }
}
