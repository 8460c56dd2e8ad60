namespace Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest
{
    using System;

    /// <summary>
    /// Event argument for connection changed event.
    /// </summary>
    public class ProductStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductStateChangedEventArgs" /> class.
        /// </summary>
        /// <param name="connected">if set to <c>true</c> [connected].</param>
        /// <param name="message">The message.</param>
        public ProductStateChangedEventArgs(bool connected, string message)
        {
            this.Connected = connected;
            this.Message = message;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ProductStateChangedEventArgs"/> is connected.
        /// </summary>
        /// <value><c>true</c> if connected; otherwise, <c>false</c>.</value>
        public bool Connected { get; private set; }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; private set; }
    }
}
