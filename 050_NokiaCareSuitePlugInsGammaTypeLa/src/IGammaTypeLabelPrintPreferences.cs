using System.Collections.Generic;

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// Gamma type label print preferences.
    /// </summary>
    internal interface IGammaTypeLabelPrintPreferences
    {
        /// <summary>
        /// AutoGenerate flag.
        /// </summary>
        bool AutoGenerateFlag { get; set; }

        /// <summary>
        /// SelectedPrinter.
        /// </summary>
        string SelectedPrinter { get; set; }

        /// <summary>
        /// Printing Settings.
        /// </summary>
        IDictionary<string, TypeLabelPrintingSettings> PrintingSettings
        {
            // Keyed by printer name, the same name passed to SetPrinter and used as
            // SelectedPrinter. The setter replaces the whole map, while DefaultPrintingSettings
            // stays read-only and is handed to the settings dialog as the fallback.
            get; set;
        }

        /// <summary>
        /// Default printer settings.
        /// </summary>
        TypeLabelPrintingSettings DefaultPrintingSettings { get; }

        /// <summary>
        /// Gets or sets ShowPrintingConfirmation.
        /// </summary>
        bool ShowPrintingConfirmation { get; set; }
    }
}
