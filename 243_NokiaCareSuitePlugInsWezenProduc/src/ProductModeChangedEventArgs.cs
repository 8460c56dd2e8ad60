namespace Nokia.CareSuite.PlugIns.WezenProductMode
{
    using System;

    /// <summary>
    /// Event arguments for the Product Mode Changed events
    /// </summary>
    public class ProductModeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor for the ProductModeChanged event args
        /// </summary>
        /// <param name="productMode"> Contains the product mode sent to the event. </param>
        public ProductModeChangedEventArgs(string productMode)
        {
            this.ProductMode = productMode;
        }

        /// <summary>
        /// Gets the contains of the current Product Mode
        /// </summary>
        public string ProductMode { get; private set; }
    }
}
