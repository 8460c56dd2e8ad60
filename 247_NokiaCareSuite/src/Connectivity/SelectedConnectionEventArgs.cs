/*
 * Carries the connection that SelectedConnection held when it raised an event. The value is set
 * once in the constructor, may be null when the selection was cleared, and is passed through as
 * given.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;

    /// <summary>
    /// Event argument class for selected connection notifications.
    /// </summary>
    public class SelectedConnectionEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedConnectionEventArgs"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public SelectedConnectionEventArgs(IConnection connection)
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
