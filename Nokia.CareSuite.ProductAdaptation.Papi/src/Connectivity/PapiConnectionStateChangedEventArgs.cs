namespace Nokia.CareSuite.Connectivity
{
    using System;

    /// <summary>
    /// EventArgs must be used when raising Papi connection state changed event.
    /// </summary>
    public class PapiConnectionStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of <see cref="PapiConnectionStateChangedEventArgs"/> class.
        /// </summary>
        /// <param name="connectionId">Connection to USB port.</param>
        /// <param name="productConnected">True if product is connected, false otherwise.</param>
        public PapiConnectionStateChangedEventArgs(string connectionId, bool productConnected)
        {
            this.ConnectionId = connectionId;
            this.ProductConnected = productConnected;
        }

        /// <summary>
        /// Gets the connection id of the product.
        /// </summary>
        public string ConnectionId { get; private set; }

        /// <summary>
        /// Gets if the product is connected, or not.
        /// </summary>
        public bool ProductConnected { get; private set; }
    }
}
