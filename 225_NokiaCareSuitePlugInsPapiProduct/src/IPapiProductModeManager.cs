using System;

namespace Nokia.CareSuite.PlugIns.PapiProductModeSelection
{
    internal interface IPapiProductModeManager
    {
        event EventHandler<PapiProductModeChangedEventArgs> ProductModeChanged;

        PapiProductMode GetProductMode();

        PapiProductMode InvalidateProductMode();

        PapiProductMode SetProductMode(PapiProductMode mode);
    }
}
