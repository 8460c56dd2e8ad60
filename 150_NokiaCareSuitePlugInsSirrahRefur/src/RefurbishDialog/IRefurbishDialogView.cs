/*
 * What the Sirrah refurbish dialog presenter needs from the dialog view.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish.RefurbishDialog
{
    internal interface IRefurbishDialogView
    {
        System.Exception RefurbishError { get; set; }

        bool Canceled { get; set; }

        DialogResult ShowUserInteractionDialog(string message,
                                               string title,
                                               MessageBoxButtons buttons);

        void SetProgress(int progressPercentage, string message);

        void Close();

        void SetCancelButtonEnabled(bool enabled);
    }
}
