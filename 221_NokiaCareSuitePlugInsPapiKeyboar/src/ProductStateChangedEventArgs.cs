/*
 * Immutable event data that reports whether the product is connected and whether it was in service
 * test mode when the event was raised; the constructor's state argument becomes IsConnected.
 */
namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    using System;

    public class ProductStateChangedEventArgs : EventArgs
    {
        public ProductStateChangedEventArgs(bool state, bool testMode)
        {
            this.IsConnected = state;
            this.TestMode = testMode;
        }

        public bool IsConnected { get; private set; }

        public bool TestMode { get; private set; }
    }
}
