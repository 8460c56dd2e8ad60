/*
 * Contract for a disposable modal spinner: callers can set Result and StatusMessage, and
 * CloseDialog ends a ShowDialog call that otherwise waits until the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.Dialogs
{
    #region Internal Interfaces

    internal interface ISpinnerView<T> : IDisposable
    {
        #region Properties

        T Result { get; set; }

        string StatusMessage { get; set; }
        #endregion

        #region Methods

        DialogResult ShowDialog();

        DialogResult ShowDialog(IWin32Window owner);

        void CloseDialog();
        #endregion
    }
    #endregion
}
