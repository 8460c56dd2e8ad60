using System;

namespace Nokia.Fuse
{
    /// <summary>
    /// This class provides information when the state of the ProductPresence object
    /// changes. An event holding the class instance is thrown when the Product Presence
    /// state changes.
    /// </summary>
    /// <remarks>This class extends EventArgs.</remarks>
    public class ProductPresenceEventArgs : EventArgs
    {
        /// <summary>
        /// Connection identifier of the ProductPresence element that had a 
        /// ProductPresence state change.
        /// </summary>
        private readonly ConnectionIdentifier connectionIdentifier;

        /// <summary>
        /// The current Product Presence state.
        /// </summary>
        private readonly ProductPresenceState productPresenceState;

        /// <summary>
        /// Constructor for the ProductPresenceEventArgs object.<br/>
        /// Sets the ConnectionIdentifier and the ProductPresenceState.<br/>
        /// </summary>
        /// <param name="connectionIdentifier">Connection identifier of the ProductPresence element that had a 
        /// ProductPresence state change.</param>
        /// <param name="productPresenceState">The current Product Presence state.</param>
        public ProductPresenceEventArgs(ConnectionIdentifier connectionIdentifier, ProductPresenceState productPresenceState)
        {
            this.connectionIdentifier = connectionIdentifier;
            this.productPresenceState = productPresenceState;
        }

        /// <summary>
        /// Gets the connection identifier of the ProductPresence element that had a Product Presence state change.
        /// </summary>
        public ConnectionIdentifier ConnectionIdentifier
        {
            get { return connectionIdentifier; }
        }

        /// <summary>
        /// Gets the current Product Presence state.
        /// </summary>
        public ProductPresenceState ProductPresenceState
        {
            get { return productPresenceState; }
        }
    }
}
