/*
 * Declares what RecoveryDialogPresenter needs from its dialog: a recovery error slot, modal
 * prompts returning a DialogResult, progress updates, closing, and cancel button state.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiRecovery;

namespace Nokia.CareSuite.PlugIns.PapiRecovery.RecoveryDialog
{
    public interface IRecoveryDialogView
    {
        Exception RecoveryError { get; set; }

        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);

        void SetProgress(int progressPercentage, string message, ProgressType progressType);

        void CloseUserInteractionDialog();

        void SetCancelButtonEnabled(bool enabled);
    }
}
