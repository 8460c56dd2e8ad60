namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    using System;

    /// <summary>
    /// <placeholder>
    /// Provides a data relevant to the <see cref="PrintingController.ProductChanged"/> event.
    /// </placeholder>
    /// </summary>
    internal class ProductChangedEventArgs : EventArgs
    {
        /// <summary>
        /// <placeholder>
        /// Initializes a new instance of the <see cref="ProductChangedEventArgs"/> class.
        /// </placeholder>
        /// </summary>
        /// <param name="productConnected">Flag indicating whether product is connected.</param>
        /// <param name="dataPackageAvailable">Flag indicating whether data package is available for connected product.</param>
        /// <param name="isSelectedConnectionProperly">Flag indicating whether selected connection can be used for printing.</param>
        public ProductChangedEventArgs(bool productConnected, bool dataPackageAvailable, bool isSelectedConnectionProperly)
        {
            // All three flags are needed together for the listener to decide whether printing can
            // be enabled.
            this.ProductConnected = productConnected;
            this.DataPackageAvailable = dataPackageAvailable;
            this.IsSelectedConnectionProperly = isSelectedConnectionProperly;
        }

        /// <summary>
        /// <placeholder>
        /// Gets a value indicating whether product is connected.
        /// </placeholder>
        /// </summary>
        public bool ProductConnected { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets a value indicating whether data package is available for connected product.
        /// </placeholder>
        /// </summary>
        public bool DataPackageAvailable { get; private set; }
        
        /// <summary>
        /// <placeholder>
        /// Gets a value indicating whether selected connection is properly.
        /// </placeholder>
        /// </summary>
        public bool IsSelectedConnectionProperly { get; private set; }
    }
}
