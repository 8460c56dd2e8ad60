using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint.Dialogs
{
    /// <summary>
    /// Printing settings view.
    /// </summary>
    internal interface IPrintingSettingsView : IDisposable
    {
        /// <summary>
        /// Selected printer.
        /// </summary>
        string SelectedPrinter { get; }

        /// <summary>
        /// Selected Offset X.
        /// </summary>
        string SelectedOffsetX { get; set; }

        /// <summary>
        /// Selected Offset Y.
        /// </summary>
        string SelectedOffsetY { get; set; }

        /// <summary>
        /// Selected Multiplier.
        /// </summary>
        int SelectedMultiplier { get; set; }

        /// <summary>
        /// ShowPrintingConfirmation flag.
        /// </summary>
        bool ShowPrintingConfirmation { get; }

        /// <summary>
        /// Gets or sets PrintSelected flag.
        /// </summary>
        bool PrintSelected { get; set; }

        /// <summary>
        /// Initializes printing dialog.
        /// </summary>
        /// <param name="availablePrinters">
        /// Available printers.
        /// </param>
        /// <param name="selectedPrinter">
        /// Selected printer.
        /// </param>
        /// <param name="printingSettings">
        /// Printing settings.
        /// </param>
        void Initialize(
            IList<string> availablePrinters,
            string selectedPrinter,
            TypeLabelPrintingSettings printingSettings);


        /// <summary>
        /// Shows warning message.
        /// </summary>
        /// <param name="warningMessage">Warning message.</param>
        void ShowWarningMessage(string warningMessage);

        /// <summary>
        /// Clears the warning message.
        /// </summary>
        void ClearWarningMessage();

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
        /// The dialog box cannot be closed because the value is set to
        /// <see cref="F:System.Windows.Forms.DialogResult.None"/>.
        /// Use the <see cref="P:System.Windows.Forms.Form.DialogResult"/> or
        /// an overload that accepts a value in the <see cref="T:System.Windows.Forms.DialogResult"/>
        /// enumeration, other than <c>None</c>.
        /// </exception>
        DialogResult ShowDialog();

        /// <summary>
        /// Closes the view.
        /// </summary>
        void Close();
    }
}
