using System;

namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    /// <summary>
    /// Defines a product state change request event.
    /// </summary>
    internal class ProductStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ProductStateChangedEventArgs class.
        /// </summary>
        /// <param name="isProductConnected">If true then the product is connected, 
        /// otherwise false.</param>
        public ProductStateChangedEventArgs(bool isProductConnected)
        {
            this.IsProductConnected = isProductConnected;
        }

        /// <summary>
        /// Gets a value indicating whether the product is connected (true) or not connected (false).
        /// </summary>
        public bool IsProductConnected
        {
            get;
            private set;
        }
    }
}
