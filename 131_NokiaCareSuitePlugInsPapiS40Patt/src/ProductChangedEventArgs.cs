namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
    using System;
    using Nokia.CareSuite.ProductModeManagement;

    /// <summary>
    /// Provides data for the product changed event.
    /// </summary>
    internal sealed class ProductChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductChangedEventArgs"/> class.
        /// </summary>
        /// <param name="productConnected">Flag showing if the product is connected.</param>
        /// <param name="mode">The curret product mode.</param>
        public ProductChangedEventArgs(bool productConnected, PapiProductMode mode)
        {
            // A connected product can still be in the wrong mode; the presenter checks connection
            // first, then mode.
            this.ProductConnected = productConnected;
            this.Mode = mode;
        }

        /// <summary>
        /// Gets a value indicating whether the product is connected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if product is connected; otherwise, <c>false</c>.
        /// </value>
        public bool ProductConnected { get; private set; }

        /// <summary>
        /// Gets the product mode.
        /// </summary>
        public PapiProductMode Mode { get; private set; }
    }
}
