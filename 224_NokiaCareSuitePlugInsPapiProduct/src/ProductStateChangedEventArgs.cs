/*
 * Carries whether a product is connected; the presenter enables, clears and resets the UI from
 * this flag.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    internal class ProductStateChangedEventArgs : EventArgs
    {
        public ProductStateChangedEventArgs(Boolean state)
        {
            ProductConnected = state;
        }

        public Boolean ProductConnected { get; private set; }
    }
}
