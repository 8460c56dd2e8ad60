using System;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    /// <summary>
    /// Whether the product is connected.
    /// </summary>
    internal class ProductStateChangedEventArgs : EventArgs
    {
        public ProductStateChangedEventArgs(bool state, bool testMode)
        {
            IsConnected = state;
        }

        public bool IsConnected { get; private set; }
    }
}
