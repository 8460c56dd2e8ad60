using System;
using Nokia.CareSuite.ProductModeManagement;

namespace Nokia.CareSuite.PlugIns.PapiVibraTest
{
    /// <summary>
    /// Handles product state changed event's arguments
    /// </summary>
    internal class ProductStateChangedEventArgs : EventArgs
    {
        public ProductStateChangedEventArgs(bool state, PapiProductMode deviceMode)
        {
            IsConnected = state;
            Mode = deviceMode;
        }

        /// <summary>
        /// Gets a value indicating if connected
        /// </summary>
        public bool IsConnected { get; private set; }

        /// <summary>
        /// Gets a value indicating device mode.
        /// </summary>
        public PapiProductMode Mode { get; private set; }
    }
}
