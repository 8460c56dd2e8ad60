/*
 * Contract for the printer settings dialog. Initialize fills it with the installed printers, the
 * current printer and that printer's settings, and then it is shown modally. Afterwards the caller
 * reads the chosen printer, offsets, multiplier and flags, and uses the warning methods to report
 * invalid input.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Dialogs
{
    internal interface IPrintingSettingsView : IDisposable
    {
        string SelectedPrinter { get; }

        /// <summary>
        /// Offsets are held as strings, the same form that IsValid on the settings model accepts.
        /// </summary>
        string SelectedOffsetX { get; set; }

        string SelectedOffsetY { get; set; }

        int SelectedMultiplier { get; set; }

        bool ShowPrintingConfirmation { get; }

        bool PrintSelected { get; set; }

        void Initialize(IList<string> availablePrinters, string selectedPrinter, TypeLabelPrintingSettings printingSettings);

        void ShowWarningMessage(string warningMessage);

        void ClearWarningMessage();

        DialogResult ShowDialog();

        void Close();
    }
}
