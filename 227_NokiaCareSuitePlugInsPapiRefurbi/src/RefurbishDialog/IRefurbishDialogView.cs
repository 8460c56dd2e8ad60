using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiRefurbish.RefurbishDialog
{
    internal interface IRefurbishDialogView
    {
        Exception RefurbishError { get; set; }

        bool Canceled { get; set; }

        DialogResult ShowUserInteractionDialog(string message, string title, MessageBoxButtons buttons);

        void SetProgress(int progressPercentage, string message, ProgressType progressType);

        void SetCancelButtonEnabled(bool enabled);

        void CloseRefurbishDialog();

        void ShowWarningDialog(string message);
    }
}
