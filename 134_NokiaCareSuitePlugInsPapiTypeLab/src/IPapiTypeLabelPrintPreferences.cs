using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.PlugIns.PapiTypeLabelPrint
{
    /// <summary>
    /// The user's type label printing settings: the printer, its offsets and copies, automatic
    /// generation and the printing confirmation.
    /// </summary>
    internal interface IPapiTypeLabelPrintPreferences : IManualTypeLabelPrintPreferences
    {
    }

    /// <summary>
    /// The type label printing settings, kept with those of the manual type label printing.
    /// </summary>
    internal sealed class PapiTypeLabelPrintPreferences : ManualTypeLabelPrintPreferences, IPapiTypeLabelPrintPreferences
    {
        public PapiTypeLabelPrintPreferences(IPreferences preferences)
            : base(preferences)
        {
        }
    }
}
