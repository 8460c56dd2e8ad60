using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint.Dialogs
{
    /// <summary>
    /// Spinner view.
    /// </summary>
    /// <typeparam name="T">Operation result type.</typeparam>
    internal interface ISpinnerView<T> : IDisposable
    {
        /// <summary>
        /// Gets or sets operation result.
        /// </summary>
        T Result { get; set; }

        /// <summary>
        /// Gets or sets operation status message.
        /// </summary>
        string StatusMessage { get; set; }

        /// <summary>
        /// Shows the dialog box and returns the <see cref="T:System.Windows.Forms.DialogResult"/>.
        /// </summary>
        /// <returns>
        /// One of the <see cref="T:System.Windows.Forms.DialogResult"/> values.
        /// </returns>
        /// <exception cref="T:System.InvalidOperationException">
        /// The form that is specified in the owner parameter is the same as the
        /// form being shown. -or- The form being shown is already visible.
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// The dialog box cannot be closed because the value is set to 
        /// <c>None</c>.
        /// Use the <see cref="P:System.Windows.Forms.Form.DialogResult"/> or
        /// an overload tht accepts a value in the <see cref="T:System.Windows.Forms.DialogResult"/>
        /// enumeration,
        /// other than <see cref="F:System.Windows.Forms.DialogResult.None"/>.
        /// </exception>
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
        /// The form that is specified in the owner parameter is the same as the form
        /// being shown. -or- The form being shown is already visible.
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// The dialog box cannot be closed because the value is
        /// <c>None</c>.
        /// Set the <see cref="P:System.Windows.Forms.Form.DialogResult"/> property
        /// or use an overload that accepts a value in the <see cref="T:System.Windows.Forms.DialogResult"/>
        /// enumeration, other than <c>None</c>.
        /// </exception>
        DialogResult ShowDialog(IWin32Window owner);

        /// <summary>
        /// Closes the view.
        /// </summary>
        void CloseDialog();
    }
}
