/*
 * Event data carrying one operating mode, which is set only in the constructor.
 */
namespace Nokia.CareSuite.PlugIns.PelravikProductMode
{
    using System;

    using Nokia.Definitions;

    public class ProductModeChangedEventArgs : EventArgs
    {
        public ProductModeChangedEventArgs(OperatingMode productMode)
        {
            this.ProductMode = productMode;
        }

        public OperatingMode ProductMode { get; private set; }
    }
}
