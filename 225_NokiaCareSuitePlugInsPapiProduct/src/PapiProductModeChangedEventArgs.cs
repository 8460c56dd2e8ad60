/*
 * Immutable event data holding one PapiProductMode, set once in the constructor and exposed
 * read-only, raised with ProductModeChanged notifications.
 */
using System;

namespace Nokia.CareSuite.ProductModeManagement
{
    public sealed class PapiProductModeChangedEventArgs : EventArgs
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
