using System;

namespace Nokia.CareSuite.Connectivity
{
    /// <summary>
    /// Arg to let PelravikNcsdConnectionStateChanged Event be raised with Resp product state changes.
    /// </summary>
    public class PelravikNcsdConnectionStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PelravikNcsdConnectionStateChangedEventArgs" /> class.
        /// </summary>
        /// <param name="connectionId">The connection id.</param>
        /// <param name="productConnected">if set to <c>true</c> the device is connected.</param>
        public PelravikNcsdConnectionStateChangedEventArgs(string connectionId, bool productConnected)
        {
            this.ConnectionId = connectionId;
            this.ProductConnected = productConnected;
        }

        /// <summary>
        /// Gets the ID of the Pelravik connection.
        /// </summary>
        public string ConnectionId
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether the product is connected.
        /// </summary>
        /// <value>
        /// <c>true</c> if product is connected; otherwise, <c>false</c>.
        /// </value>
        public bool ProductConnected { get; private set; }
    }
}
