using System;

namespace Nokia.CareSuite.PlugIns.PapiProductModeSelection
{
    internal sealed class PapiProductModeChangedEventArgs : EventArgs
    {
        private readonly PapiProductMode productMode;

        public PapiProductModeChangedEventArgs(PapiProductMode productMode)
        {
            this.productMode = productMode;
        }

        public PapiProductMode ProductMode
        {
            get
            {
                return this.productMode;
            }
        }
    }
}
