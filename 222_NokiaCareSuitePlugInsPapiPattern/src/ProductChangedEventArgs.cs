namespace Nokia.CareSuite.PlugIns.PapiPatternTest
{
    using System;
    using Nokia.CareSuite.ProductModeManagement;

    /// <summary>
    /// Event argument class for product changed event.
    /// </summary>
    internal sealed class ProductChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ProductChangedEventArgs class.
        /// </summary>
        /// <param name="productConnected">Product connection state.</param>
        /// <param name="dataPackageAvailable">Is needed data packages available.</param>
        /// <param name="mode">Current product mode.</param>
        public ProductChangedEventArgs(bool productConnected, bool dataPackageAvailable, PapiProductMode mode)
        {
            this.ProductConnected = productConnected;
            this.DataPackageAvailable = dataPackageAvailable;
            this.Mode = mode;
        }

        /// <summary>
        /// Gets a value indicating whether product is connected.
        /// </summary>
        public bool ProductConnected { get; private set; }

        /// <summary>
        /// Gets a value indicating whether data package is available.
        /// </summary>
        public bool DataPackageAvailable { get; private set; }

        /// <summary>
        /// Gets current product mode.
        /// </summary>
        public PapiProductMode Mode { get; private set; }
    }
}
