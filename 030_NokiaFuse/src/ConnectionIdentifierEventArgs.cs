namespace Nokia.Fuse
{
    using System;

    /// <summary>
    /// Describes the arguments of the event that raised when connection has changed.
    /// </summary>
    public class ConnectionIdentifierEventArgs : EventArgs
    {
        private readonly ConnectionIdentifier connectionIdentifier;

        /// <summary>
        /// Initializes a new instance of the ConnectionIdentifierEventArgs class.
        /// </summary>
        /// <param name="connectionIdentifier">The identifier of the Fuse Connection.</param>
        public ConnectionIdentifierEventArgs(ConnectionIdentifier connectionIdentifier)
        {
            this.connectionIdentifier = connectionIdentifier;
        }

        /// <summary>
        /// Gets the identifier of the Fuse Connection.
        /// </summary>
        public ConnectionIdentifier ConnectionIdentifier
        {
            get
            {
                return this.connectionIdentifier;
            }
        }
    }
}
