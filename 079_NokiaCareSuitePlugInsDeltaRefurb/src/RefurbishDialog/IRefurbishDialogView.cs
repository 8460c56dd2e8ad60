/*
 * Declares what the dialog presenter needs from the refurbish dialog: properties for the final
 * error and cancel state, a modal prompt returning the user's choice, progress updates, closing,
 * and enabling the cancel button.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRefurbish.RefurbishDialog
{
    using System;
    using System.Windows.Forms;

    internal interface IRefurbishDialogView
    {
        Exception RefurbishError { get; set; }

        bool Canceled { get; set; }

        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);

        void SetProgress(int progressPercentage, string message);

        void Close();

        void SetCancelButtonEnabled(bool enabled);
    }
}
