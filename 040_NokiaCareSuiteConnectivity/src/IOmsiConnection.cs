using System;

namespace Nokia.CareSuite.Connectivity
{
    public interface IOmsiConnection
    {
        /// <summary>
        /// Gets the connection id.
        /// </summary>
        string ConnectionId { get; }

        /// <summary>
        /// Gets a value indicating whether is product connected is identified.
        /// </summary>
        bool ProductConnected { get; }

        /// <summary>
        /// Occurs when the product connection state changed
        /// </summary>
        event EventHandler<OmsiConnectionStateChangedEventArgs> ConnectionStateChanged;
    }
}
