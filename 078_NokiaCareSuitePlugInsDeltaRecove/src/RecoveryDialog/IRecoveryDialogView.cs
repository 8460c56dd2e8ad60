/*
 * Defines the recovery dialog view. It holds the recovery error and shows Windows Forms prompts,
 * with or without an image, that return a DialogResult. It also sets progress tagged with a
 * ProgressType, closes prompts and enables or disables Cancel.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRecovery.RecoveryDialog
{
    using System;
    using System.Windows.Forms;

    public interface IRecoveryDialogView     
    {        
        Exception RecoveryError { get; set; }

        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);

        DialogResult ShowUserInteractionDialog(string message, System.Drawing.Image image, string title, MessageBoxButtons buttons);

        void SetProgress(int progressPercentage, string message, ProgressType progressType);
        
        void CloseUserInteractionDialog();

        void SetCancelButtonEnabled(bool enabled);
    }
}
