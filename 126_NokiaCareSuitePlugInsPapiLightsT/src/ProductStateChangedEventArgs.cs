using System.Diagnostics.CodeAnalysis;
using System;
using Nokia.CareSuite.ProductModeManagement;

namespace Nokia.CareSuite.PlugIns.PapiLightsTest
{
    public class ProductStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductStateChangedEventArgs" /> class.
        /// </summary>
        /// <param name="state">The state.</param>
        public ProductStateChangedEventArgs(bool state, PapiProductMode deviceMode)
        {
            this.IsConnected = state;
            this.Mode = deviceMode;
        }

        /// <summary>
        /// Gets a value indicating whether the installed product connection is ok.
        /// </summary>
        /// <value><c>true</c> if this instance is connection ok; otherwise, <c>false</c>.</value>
        public bool IsConnected { get; private set; }

        public PapiProductMode Mode { get; set; }
            
    }
}
