namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration
{
    using System;

    /// <summary>
    /// Whether the product is connected and whether it is in test mode.
    /// </summary>
    internal class ProductStateChangedEventArgs : EventArgs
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
