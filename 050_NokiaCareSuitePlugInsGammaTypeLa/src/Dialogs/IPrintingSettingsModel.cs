using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint.Dialogs
{
    /// <summary>
    /// Printing settings model.
    /// </summary>
    internal interface IPrintingSettingsModel
    {
        /// <summary>
        /// Selected printer.
        /// </summary>
        string SelectedPrinter { get; }

        /// <summary>
        /// Installed printers.
        /// </summary>
        IList<string> InstalledPrinters { get; }

        /// <summary>
        /// Default printer.
        /// </summary>
        string DefaultPrinter { get; }

        /// <summary>
        /// Selected printing settings.
        /// </summary>
        TypeLabelPrintingSettings SelectedPrintingSettings { get; }
        
        /// <summary>
        /// Gets printer settings.
        /// </summary>
        /// <param name="printerName">Printer name.</param>
        TypeLabelPrintingSettings GetPrinterSettings(string printerName);

        /// <summary>
        /// Returns true if printingSettings are valid
        /// checks for maximum printing area exceeding.
        /// </summary>
        /// <param name="printerName">Printer name.</param>
        /// <param name="offsetX">Offset X.</param>
        /// <param name="offsetY">Offset Y.</param>
        /// <param name="multiplier">Multiplier.</param>
        /// <param name="warningMessages">Warning messages.</param>
        bool IsValid(
            string printerName,
            string offsetX,
            string offsetY,
            int multiplier,
            out string warningMessages);
    }
}
