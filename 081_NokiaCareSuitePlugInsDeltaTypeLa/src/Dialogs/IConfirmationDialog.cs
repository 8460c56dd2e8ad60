/*
 * Contract for a disposable confirmation dialog whose text is set before it is shown, and which
 * tells whether the user asked not to see it again.
 */
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Dialogs
{
    internal interface IConfirmationDialog : IDisposable
    {
        bool DoNotShowAgain { get; }

        void SetConfirmationText(string message, string header, string caption);

        DialogResult ShowDialog();

        DialogResult ShowDialog(IWin32Window owner);
    }
}
