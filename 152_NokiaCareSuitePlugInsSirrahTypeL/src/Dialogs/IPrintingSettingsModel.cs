/*
 * Contract for the printing settings model: it lists the installed printers and the default
 * printer, returns the settings for a printer name, and checks candidate values.
 */
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.Dialogs
{
    #region Internal Interfaces

    internal interface IPrintingSettingsModel
    {
        #region Properties

        string SelectedPrinter
        {
            get; 
        }

        IList<string> InstalledPrinters
        {
            get; 
        }

        string DefaultPrinter
        {
            get; 
        }

        TypeLabelPrintingSettings SelectedPrintingSettings
        {
            get; 
        }
        #endregion

        #region Methods

        TypeLabelPrintingSettings GetPrinterSettings(string printerName);

        /// <summary>
        /// Offsets arrive as strings, the same type as the view's SelectedOffsetX and
        /// SelectedOffsetY, so text can be checked without parsing it first; any warnings come back
        /// in warningMessages.
        /// </summary>
        bool IsValid(string printerName, string offsetX, string offsetY, int multiplier, out string warningMessages);
        #endregion
    }
    #endregion
}
