using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint.Dialogs
{
    /// <summary>
    /// Confirmation dialog.
    /// </summary>
    internal interface IConfirmationDialog : IDisposable
    {
        /// <summary>
        /// Do not show again flag.
        /// </summary>
        bool DoNotShowAgain { get; }

        /// <summary>
        /// Sets confirmation text.
        /// </summary>
        /// <param name="message">
        /// Message.
        /// </param>
        /// <param name="header">
        /// Header.
        /// </param>
        /// <param name="caption">
        /// Caption.
        /// </param>
        void SetConfirmationText(
            string message,
            string header,
            string caption);

        /// <summary>
        /// Shows the dialog box and returns the <see cref="T:System.Windows.Forms.DialogResult"/>.
        /// </summary>
        /// <returns>
        /// One of the <see cref="T:System.Windows.Forms.DialogResult"/> values.
        /// </returns>
        /// <exception cref="T:System.InvalidOperationException">
        /// The form that is specified in the owner parameter is the same as the form being shown. 
        /// -or- The form being shown is already visible.
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// The dialog box cannot be closed because
        /// the value is set to <see cref="F:System.Windows.Forms.DialogResult.None"/>. Use
        /// the <see cref="P:System.Windows.Forms.Form.DialogResult"/> or
        /// the <see cref="Overload:System.Windows.Forms.DialogResult">overloaded
        /// method with a value other than <c>None</c>.
        /// </see></exception>
        DialogResult ShowDialog();

        /// <summary>
        /// Shows the dialog box with the specified owner and returns
        /// the <see cref="T:System.Windows.Forms.DialogResult"/>.
        /// </summary>
        /// <returns>
        /// One of the <see cref="T:System.Windows.Forms.DialogResult"/> values.
        /// </returns>
        /// <param name="owner">
        /// Any object that implements <see cref="T:System.Windows.Forms.IWin32Window"/>
        /// that represents the top-level window that will own the modal dialog box.
        /// </param>
        /// <exception cref="T:System.InvalidOperationException">
        /// The form that is specified in the owner parameter is the same as
        /// the form being shown. -or- The form being shown is already visible.
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// The dialog box cannot be closed because the value is
        /// <see cref="F:System.Windows.Forms.DialogResult.None"/>.
        /// Set the <see cref="P:System.Windows.Forms.Form.DialogResult"/> property or use
        /// an overload that accepts a value in the <see cref="T:System.Windows.Forms.DialogResult"/>
        /// enumeration, other than <c>None</c>.
        /// </exception>
        DialogResult ShowDialog(IWin32Window owner);
    }
}
