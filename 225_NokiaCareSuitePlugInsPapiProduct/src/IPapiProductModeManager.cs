/*
 * Contract for reading, re-reading and setting a product mode, with an event that reports the
 * resulting mode.
 */
using System;

namespace Nokia.CareSuite.ProductModeManagement
{
    public interface IPapiProductModeManager
    {
        event EventHandler<PapiProductModeChangedEventArgs> ProductModeChanged;

        PapiProductMode GetProductMode();

        PapiProductMode InvalidateProductMode();

        PapiProductMode SetProductMode(PapiProductMode mode);
    }
}
