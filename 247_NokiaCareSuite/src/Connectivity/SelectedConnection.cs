/*
 * Holds the single connection the user picked so views can share it: one view assigns Connection,
 * and the others read it and listen for its events. The setter compares connection IDs to choose
 * an event. It raises ConnectionChanged when the ID differs and ConnectionUpdated when the ID is
 * the same. SuppressEvents makes the setter throw until ResumeEvents is called. Refresh raises
 * RefreshRequested with the current connection so listeners can reload.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.ComponentModel.Composition;
    using Nokia.CareSuite.Diagnostics;

    /// <summary>
    /// A wrapper class for the connection selected by the client.
    /// This instance is being set by connection selection view and read by all other
    /// views that needs the connection.
    /// </summary>
    [Export(typeof(ISelectedConnection))]
    [Export(typeof(ISelectedConnectionControl))]
    public sealed class SelectedConnection : ISelectedConnection, ISelectedConnectionControl
    {
        /// <summary>
        /// The selected connection.
        /// </summary>
        private IConnection connection;

        /// <summary>
        /// The suppress events.
        /// </summary>
        private bool suppressEvents;

        /// <summary>
        /// Occurs when [connection changed].
        /// </summary>
        public event EventHandler<SelectedConnectionEventArgs> ConnectionChanged
        {
            add
            {
                this.ConnectionChangedHandler += value;
            }

            remove
            {
                this.ConnectionChangedHandler -= value;
            }
        }

        /// <summary>
        /// Occurs when [connection updated].
        /// </summary>
        public event EventHandler<SelectedConnectionEventArgs> ConnectionUpdated
        {
            add
            {
                this.ConnectionUpdatedHandler += value;
            }

            remove
            {
                this.ConnectionUpdatedHandler -= value;
            }
        }

        /// <summary>
        /// Occurs when [refresh requested].
        /// </summary>
        public event EventHandler<SelectedConnectionEventArgs> RefreshRequested
        {
            add
            {
                this.RefreshRequestedHandler += value;
            }

            remove
            {
                this.RefreshRequestedHandler -= value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can raise events.
        /// </summary>
        public bool CanRaiseEvents
        {
            // Reports false between SuppressEvents and ResumeEvents, the window in which assigning
            // Connection throws.
            get { return !this.suppressEvents; }
        }

        /// <summary>
        /// Gets or sets the connection.
        /// </summary>
        /// <value>
        /// The connection.
        /// </value>
        public IConnection Connection
        {
            get
            {
                return this.connection;
            }

            set
            {
                // Example: going from no connection to one with ID "A" compares "" with "A" and
                // takes this branch. Assigning another object whose ID is also "A" takes the else
                // branch.
                if (this.IsConnectionChanged(value, this.connection))
                {
                    // This check comes before the assignment, so a blocked change leaves the
                    // previous connection in place.
                    if (this.suppressEvents)
                    {
                        throw new InvalidOperationException("Connection selection is blocked.");
                    }

                    this.connection = value;
                    // Logs the new connection's ID, or the text No connection when the selection
                    // was cleared to null.
                    Tracer<SelectedConnection>.WriteInformation("Selected connection changed: ConnectionId: {0}", this.connection != null ? this.connection.ConnectionId : "No connection");

                    this.RaiseEvent(this.ConnectionChangedHandler, new SelectedConnectionEventArgs(this.connection));
                }
                else
                {
                    // In this branch the new object is stored before the suppression check. While
                    // events are suppressed it therefore replaces the old one, and the setter
                    // still throws.
                    this.connection = value;

                    if (this.suppressEvents)
                    {
                        throw new InvalidOperationException("Connection selection is blocked.");
                    }

                    Tracer<SelectedConnection>.WriteInformation("Selected connection updated: ConnectionId: {0}", this.connection != null ? this.connection.ConnectionId : "No connection");

                    // Assigning null while no connection is selected also ends here, because both
                    // IDs compare as empty strings. It raises ConnectionUpdated with a null
                    // connection.
                    this.RaiseEvent(this.ConnectionUpdatedHandler, new SelectedConnectionEventArgs(this.connection));
                }
            }
        }

        /// <summary>
        /// Gets or sets the connection changed handler.
        /// </summary>
        /// <value>
        /// The connection changed handler.
        /// </value>
        private EventHandler<SelectedConnectionEventArgs> ConnectionChangedHandler { get; set; }

        /// <summary>
        /// Gets or sets the connection updated handler.
        /// </summary>
        /// <value>
        /// The connection updated handler.
        /// </value>
        private EventHandler<SelectedConnectionEventArgs> ConnectionUpdatedHandler { get; set; }

        /// <summary>
        /// Gets or sets the refresh requested handler.
        /// </summary>
        /// <value>
        /// The refresh requested handler.
        /// </value>
        private EventHandler<SelectedConnectionEventArgs> RefreshRequestedHandler { get; set; }

        /// <summary>
        /// Sets the suppression state and, when resuming, sends the RefreshRequested event.
        /// </summary>
        /// <param name="suppress">
        ///   Compatibility only value, for performance reasons, the method should not take parameter anymore.
        /// </param>
        [Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
        public void SuppressEvents(bool suppress)
        {
            // Passing true acts like SuppressEvents(). Passing false lifts the block and also
            // raises RefreshRequested, like ResumeEvents followed by Refresh.
            this.suppressEvents = suppress;

            if (!suppress)
            {
                this.RaiseEvent(this.RefreshRequestedHandler, new SelectedConnectionEventArgs(this.Connection));
            }
        }

        /// <summary>
        /// Suppress Events.
        /// </summary>
        public void SuppressEvents()
        {
            this.suppressEvents = true;
        }

        /// <summary>
        /// Resume Events.
        /// </summary>
        public void ResumeEvents()
        {
            this.suppressEvents = false;
        }

        /// <summary>
        /// Sends the RefreshRequested event.
        /// </summary>
        public void Refresh()
        {
            // Raised even while events are suppressed; suppression only blocks the Connection
            // setter.
            this.RaiseEvent(this.RefreshRequestedHandler, new SelectedConnectionEventArgs(this.Connection));
        }

        /// <summary>
        /// Determines whether [is connection changed] [the specified new connection].
        /// </summary>
        /// <param name="newConnection">The new connection.</param>
        /// <param name="oldConnection">The old connection.</param>
        /// <returns>
        /// <c>true</c> if [is connection changed] [the specified new connection]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsConnectionChanged(IConnection newConnection, IConnection oldConnection)
        {
            // A null connection counts as an empty ID. Clearing a selection is therefore seen as a
            // change, while a null-to-null assignment is not.
            string newConnectionId = newConnection != null ? newConnection.ConnectionId : string.Empty;
            string oldConnectionId = oldConnection != null ? oldConnection.ConnectionId : string.Empty;

            return newConnectionId != oldConnectionId;
        }

        /// <summary>
        /// Raises the event.
        /// </summary>
        /// <typeparam name="T">The type of the argument.</typeparam>
        /// <param name="handler">The handler.</param>
        /// <param name="args">The arguments.</param>
        private void RaiseEvent<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            // The handler arrives as a parameter, so the delegate read from the property at the
            // call site is the one invoked, even if subscribers change meanwhile.
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
