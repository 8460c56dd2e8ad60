/*
 * Event data pairing device connection with data-package availability, so one ProductChanged event
 * gives the presenter both facts for choosing the view state. The model fills it from the PAPI
 * ready state and whether a current data package exists.
 */
namespace Nokia.CareSuite.PlugIns.PapiToneGenerator
{
    using System;

    /// <summary>
    /// Represents Product changed event.
    /// </summary>
    public class ProductChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductChangedEventArgs"/> class.
        /// </summary>
        public ProductChangedEventArgs(bool productConnected, bool dataPackageAvailable)
        {
            // The two flags are independent. A package may be reported available while no product
            // is connected, and the presenter then shows the no-product warning.
            this.ProductConnected = productConnected;
            this.DataPackageAvailable = dataPackageAvailable;
        }

        /// <summary>
        /// Gets a value indicating whether a product is connected.
        /// </summary>
        /// <value>
        /// <c>true</c> if a product is connected; <c>false</c> otherwise.
        /// </value>
        public bool ProductConnected { get; private set; }

        /// <summary>
        /// Gets a value indicating whether a data package is available.
        /// </summary>
        /// <value>
        /// <c>true</c> if a data package is available; <c>false</c> otherwise.
        /// </value>
        public bool DataPackageAvailable { get; private set; }
    }
}
