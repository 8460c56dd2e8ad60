/*
 * Carries the connection that a connectivity added, removed or updated when it raised one of its
 * connection events. The value is set once in the constructor and passed through as given.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;

    /// <summary>
    /// Event argument class for connection notifications of a connectivity.
    /// </summary>
    public class ConnectionEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionEventArgs"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public ConnectionEventArgs(IConnection connection)
        {
            this.Connection = connection;
        }

        /// <summary>
        /// Gets the connection.
        /// </summary>
        /// <value>
        /// The connection.
        /// </value>
        public IConnection Connection { get; private set; }
    }
}
