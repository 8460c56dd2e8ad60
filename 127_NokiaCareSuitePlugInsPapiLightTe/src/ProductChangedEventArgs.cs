/*
 * Carries two flags about the current product to event handlers: whether a phone is connected, and
 * whether a data package is available for it. Both flags are set once at construction.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    /// <summary>
    /// Internal, so code outside this assembly can't refer to it.
    /// </summary>
    internal sealed class ProductChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ProductChangedEventArgs class.
        /// </summary>
        /// <param name="productConnected">True if phone is connected, otherwise false.</param>
        /// <param name="dataPackageAvailable">True if connected product has valid PDK, otherwise false.</param>
        public ProductChangedEventArgs(bool productConnected, bool dataPackageAvailable)
        {
            // The two flags are stored independently. Nothing here stops DataPackageAvailable
            // being true while ProductConnected is false.
            ProductConnected = productConnected;
            DataPackageAvailable = dataPackageAvailable;
        }

        /// <summary>
        /// Gets a value indicating whether phone is connected.
        /// </summary>
        public bool ProductConnected { get; private set; }

        /// <summary>
        /// Gets a value indicating whether datapackge for connected product is available.
        /// </summary>
        public bool DataPackageAvailable { get; private set; }
    }
}
