/*
 * Contract for stored printing preferences: the auto-generate flag, the chosen printer,
 * per-printer settings keyed by printer name, a fallback default, and whether to ask for
 * confirmation.
 */
using System.Collections.Generic;

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    internal interface IDeltaTypeLabelPrintPreferences
    {
        bool AutoGenerateFlag { get; set; }

        string SelectedPrinter { get; set; }

        IDictionary<string, TypeLabelPrintingSettings> PrintingSettings { get; set; }

        TypeLabelPrintingSettings DefaultPrintingSettings { get; }

        bool ShowPrintingConfirmation { get; set; }
    }
}
