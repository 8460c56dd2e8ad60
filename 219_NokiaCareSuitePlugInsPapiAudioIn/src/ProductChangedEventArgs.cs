/*
 * Carries a snapshot of two flags from the model to product-change listeners: whether the phone is
 * ready and whether a data package is loaded.
 */
namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    using System;

    /// <summary>
    /// An <see cref="EventArgs"/> implementation for the <see cref="IPapiAudioInputTestModel.ProductChanged"/>
    /// event. Produced by the <see cref="PapiAudioInputTestModel"/> class.
    /// </summary>
    public class ProductChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new instance of <see cref="ProductChangedEventArgs"/>.
        /// </summary>
        /// <param name="productConnected"><see cref="ProductConnected"/>.</param>
        /// <param name="dataPackageAvailable"><see cref="DataPackageAvailable"/>.</param>
        public ProductChangedEventArgs(bool productConnected, bool dataPackageAvailable)
        {
            // Both values are fixed here, and the private setters keep them from changing, so a
            // handler sees exactly the state read when the event was raised.
            this.ProductConnected = productConnected;
            this.DataPackageAvailable = dataPackageAvailable;
        }

        /// <summary>
        /// True if the product is connected.
        /// </summary>
        public bool ProductConnected { get; private set; }

        /// <summary>
        /// True if data package is available.
        /// </summary>
        public bool DataPackageAvailable { get; private set; }
    }
}
