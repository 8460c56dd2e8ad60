/*
 * Contract for stored preferences: the auto-generate flag, the selected printer, printing settings
 * keyed by string, read-only defaults, and whether printing confirmation is shown.
 */
using System.Collections.Generic;

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    #region Internal Interfaces

    internal interface ISirrahTypeLabelPrintPreferences
    {
        #region Properties

        bool AutoGenerateFlag { get; set; }

        string SelectedPrinter { get; set; }

        IDictionary<string, TypeLabelPrintingSettings> PrintingSettings { get; set; }

        /// <summary>
        /// The only get-only member here, so callers cannot replace the defaults through this
        /// interface.
        /// </summary>
        TypeLabelPrintingSettings DefaultPrintingSettings { get; }

        bool ShowPrintingConfirmation { get; set; }
        #endregion
    }
    #endregion
}
