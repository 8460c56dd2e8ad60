/*
 * Contract for a disposable confirmation dialog: SetConfirmationText fills in the text, ShowDialog
 * runs it with or without an owner window, and callers can only read DoNotShowAgain.
 */
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.Dialogs
{
    #region Internal Interfaces

    internal interface IConfirmationDialog : IDisposable
    {
        #region Properties

        bool DoNotShowAgain { get; }
        #endregion

        #region Methods

        void SetConfirmationText(string message, string header, string caption);

        DialogResult ShowDialog();

        DialogResult ShowDialog(IWin32Window owner);
        #endregion
    }
    #endregion
}
