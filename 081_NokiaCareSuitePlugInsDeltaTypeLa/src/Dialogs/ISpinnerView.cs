/*
 * Contract for a modal waiting dialog that shows a status message, holds a result of type T, and
 * can be closed from code.
 */
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Dialogs
{
    internal interface ISpinnerView<T> : IDisposable
    {
        T Result { get; set; }

        string StatusMessage { get; set; }

        DialogResult ShowDialog();

        DialogResult ShowDialog(IWin32Window owner);

        void CloseDialog();
    }
}
