/*
 * Contract for the disposable printing settings dialog: Initialize fills it with the printer list,
 * the current printer and that printer's settings, and the user's offset, multiplier, confirmation
 * and print choices are read back through its properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.Dialogs
{
    #region Internal Interfaces

    internal interface IPrintingSettingsView : IDisposable
    {
        #region Properties

        string SelectedPrinter { get; }

        string SelectedOffsetX { get; set; }

        string SelectedOffsetY { get; set; }

        int SelectedMultiplier { get; set; }

        bool ShowPrintingConfirmation { get; }

        bool PrintSelected { get; set; }
        #endregion

        #region Methods

        void Initialize(IList<string> availablePrinters, string selectedPrinter, TypeLabelPrintingSettings printingSettings);

        /// <summary>
        /// Takes a single string, the same type IsValid returns through its out parameter.
        /// </summary>
        void ShowWarningMessage(string warningMessage);

        void ClearWarningMessage();

        DialogResult ShowDialog();

        void Close();
        #endregion
    }
    #endregion
}
