/*
 * Merges the device connections of every plug-in connectivity into one view and re-raises their
 * added, removed, updated and parameters-updated events as its own. An instance gets its
 * connectivities from one of two sources. MEF can fill the list through the ImportMany field and
 * then call OnImportsSatisfied, or a caller can pass them to Initialize. Both routes end in
 * InitializeInternal, which subscribes to each connectivity and sets the initialized flag.
 * GetAllConnections and RefreshConnection need that flag and an undisposed instance. Dispose
 * unsubscribes from and disposes every connectivity, then empties the list.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using Nokia.CareSuite.Connectivity.Properties;

    /// <summary>
    /// The Connection Manager provides ability to access connections from all installed connectivities.
    /// </summary>
    [Export(typeof(IConnectionManager))]
    public sealed class ConnectionManager : IConnectionManager, IDisposable, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// The connectivity collection.
        /// </summary>
        [ImportMany]
        private readonly List<IConnectivity> connectivityCollection = new List<IConnectivity>();

        /// <summary>
        /// The disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// The initialized.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Occurs when [connection added].
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionAdded
        {
            add
            {
                // Each public event keeps its subscribers in a private delegate property so the On
                // methods can read and invoke them. Adding the same handler twice makes it run
                // twice per event.
                ConnectionAddedHandler += value;
            }

            remove
            {
                ConnectionAddedHandler -= value;
            }
        }

        /// <summary>
        /// Occurs when [connection removed].
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionRemoved
        {
            add
            {
                ConnectionRemovedHandler += value;
            }

            remove
            {
                ConnectionRemovedHandler -= value;
            }
        }

        /// <summary>
        /// Occurs when [connection updated].
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionUpdated
        {
            add
            {
                ConnectionUpdatedHandler += value;
            }

            remove
            {
                ConnectionUpdatedHandler -= value;
            }
        }

        /// <summary>
        /// Occurs when [connection parameters updated].
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionParametersUpdated
        {
            add
            {
                ConnectionParametersUpdatedHandler += value;
            }

            remove
            {
                ConnectionParametersUpdatedHandler -= value;
            }
        }

        /// <summary>
        /// Gets or sets the connection added handler.
        /// </summary>
        /// <value>
        /// The connection added handler.
        /// </value>
        private EventHandler<ConnectionEventArgs> ConnectionAddedHandler { get; set; }

        /// <summary>
        /// Gets or sets the connection removed handler.
        /// </summary>
        /// <value>
        /// The connection removed handler.
        /// </value>
        private EventHandler<ConnectionEventArgs> ConnectionRemovedHandler { get; set; }

        /// <summary>
        /// Gets or sets the connection updated handler.
        /// </summary>
        /// <value>
        /// The connection updated handler.
        /// </value>
        private EventHandler<ConnectionEventArgs> ConnectionUpdatedHandler { get; set; }

        /// <summary>
        /// Gets or sets the connection parameters updated handler.
        /// </summary>
        /// <value>
        /// The connection parameters updated handler.
        /// </value>
        private EventHandler<ConnectionEventArgs> ConnectionParametersUpdatedHandler { get; set; }

        /// <summary>
        /// Intializes this instance with the specified collection of connectivities.
        /// </summary>
        /// <param name="connectivities">A collection of connectivities.</param>
        public void Initialize(IEnumerable<IConnectivity> connectivities)
        {
            // The disposed check runs first, so a disposed manager throws ObjectDisposedException
            // here rather than the already-initialized error.
            this.ThrowExceptionIfObjectDisposed();

            // Initialization happens only once. After Initialize or the MEF import callback has
            // run, a second call throws instead of adding the connectivities again and subscribing
            // to their events twice.
            if (this.initialized)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_ConnectionManagerAlreadyInitialized);
            }

            // An empty sequence passes this check. The manager then becomes initialized with no
            // connectivities, and GetAllConnections returns an empty collection.
            if (connectivities == null)
            {
                throw new ArgumentNullException("connectivities");
            }

            // The connectivities are appended to any already in the list and subscribed to only
            // afterwards. That way InitializeInternal attaches to every entry present at this
            // point.
            this.connectivityCollection.AddRange(connectivities);
            this.InitializeInternal();
        }

        /// <summary>
        /// Gets all connections from the installed connectivities.
        /// </summary>
        /// <returns>All connections from connectivities.</returns>
        public ReadOnlyCollection<IConnection> GetAllConnections()
        {
            this.ThrowExceptionIfObjectDisposed();
            this.ThrowExceptionIfObjectNotInitialized();

            // Flattens each connectivity's connections in list order. For example, two
            // connectivities holding [a, b] and [c] give [a, b, c].
            var connections = from c in this.connectivityCollection
                              from conn in c.GetAllConnections()
                              select conn;
            // ToArray runs the query immediately, so the result is a snapshot. Connections a
            // connectivity adds or removes later do not appear in it, and callers cannot change
            // it.
            return Array.AsReadOnly(connections.ToArray());
        }

        /// <summary>
        /// Refreshes the specified connection.
        /// </summary>
        /// <param name="connection">The connection to refresh.</param>
        public void RefreshConnection(IConnection connection)
        {
            this.ThrowExceptionIfObjectDisposed();
            this.ThrowExceptionIfObjectNotInitialized();

            // The same connection is handed to every connectivity, not only the one that reported
            // it. Each connectivity's own RefreshConnection decides what to do with it.
            foreach (IConnectivity connectivity in this.connectivityCollection)
            {
                connectivity.RefreshConnection(connection);
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Repeated Dispose calls return here and do nothing.
            if (this.disposed)
            {
                return;
            }

            foreach (IConnectivity connectivity in this.connectivityCollection)
            {
                // Handlers are detached before the connectivity is disposed, so nothing it raises
                // while shutting down is relayed to this manager's subscribers.
                this.DetachFromConnectivityEvents(connectivity);
                connectivity.Dispose();
            }

            // Clearing drops the references to the disposed connectivities. Subscribers to this
            // manager's own events stay attached.
            this.connectivityCollection.Clear();

            this.disposed = true;
        }

        /// <summary>
        /// Method called when imports for this part have been satisfied.
        /// This method allows the connection manager to initialize only after 
        /// all the imports has been satisfied by MEF.
        /// </summary>
        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            // MEF calls this after filling connectivityCollection through the ImportMany field.
            // The instance becomes initialized without any call to Initialize, and a later
            // Initialize call then throws.
            this.InitializeInternal();
        }

        /// <summary>
        /// Initializes this instance by subscribing to events and setting up 
        /// the initiliazed flag to true.
        /// </summary>
        internal void InitializeInternal()
        {
            // Subscribes exactly once for each connectivity in the list at the moment this runs.
            foreach (IConnectivity connectivity in this.connectivityCollection)
            {
                this.AttachToConnectivityEvents(connectivity);
            }

            // Set only after all subscriptions are in place. It unlocks GetAllConnections and
            // RefreshConnection.
            this.initialized = true;
        }

        /// <summary>
        /// Attaches to connectivity events.
        /// </summary>
        /// <param name="connectivity">The connectivity.</param>
        private void AttachToConnectivityEvents(IConnectivity connectivity)
        {
            // Every connectivity feeds the same four handlers, so connections from all
            // connectivities reach subscribers through one set of events.
            connectivity.ConnectionAdded += this.HandleConnectivityConnectionAdded;
            connectivity.ConnectionRemoved += this.HandleConnectivityConnectionRemoved;
            connectivity.ConnectionParametersUpdated += this.HandleConnectivityConnectionParametersUpdated;
            connectivity.ConnectionUpdated += this.HandleConnectivityConnectionUpdated;
        }

        /// <summary>
        /// Detaches from connectivity events.
        /// </summary>
        /// <param name="connectivity">The connectivity.</param>
        private void DetachFromConnectivityEvents(IConnectivity connectivity)
        {
            // Uses the same method-group delegates as AttachToConnectivityEvents. Removal matches
            // on target and method, and removing a handler that was never attached changes
            // nothing.
            connectivity.ConnectionAdded -= this.HandleConnectivityConnectionAdded;
            connectivity.ConnectionRemoved -= this.HandleConnectivityConnectionRemoved;
            connectivity.ConnectionParametersUpdated -= this.HandleConnectivityConnectionParametersUpdated;
            connectivity.ConnectionUpdated -= this.HandleConnectivityConnectionUpdated;
        }

        /// <summary>
        /// Handles the connectivity connection added.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ConnectionEventArgs"/> instance containing the event data.</param>
        private void HandleConnectivityConnectionAdded(object sender, ConnectionEventArgs e)
        {
            // The event data is passed on unchanged, but the sender becomes this manager instead
            // of the connectivity that raised the event.
            this.OnConnectionAdded(e);
        }

        /// <summary>
        /// Handles the connectivity connection removed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ConnectionEventArgs"/> instance containing the event data.</param>
        private void HandleConnectivityConnectionRemoved(object sender, ConnectionEventArgs e)
        {
            this.OnConnectionRemoved(e);
        }

        /// <summary>
        /// Handles the connectivity connection updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ConnectionEventArgs"/> instance containing the event data.</param>
        private void HandleConnectivityConnectionUpdated(object sender, ConnectionEventArgs e)
        {
            this.OnConnectionUpdated(e);
        }

        /// <summary>
        /// Handles the connectivity connection parameters updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ConnectionEventArgs"/> instance containing the event data.</param>
        private void HandleConnectivityConnectionParametersUpdated(object sender, ConnectionEventArgs e)
        {
            this.OnConnectionParametersUpdated(e);
        }

        /// <summary>
        /// Raises the <see cref="E:ConnectionAdded"/> event.
        /// </summary>
        /// <param name="e">
        /// The <see cref="ConnectionEventArgs"/> instance containing the event data.
        /// </param>
        private void OnConnectionAdded(ConnectionEventArgs e)
        {
            // The handler is copied to a local before the null check. A subscriber removed between
            // the check and the call therefore cannot leave a null delegate to be invoked.
            var handler = this.ConnectionAddedHandler;
            if (handler != null)
            {
                // Subscribers run synchronously on the thread where the connectivity raised its
                // event. An exception from a subscriber travels back into that connectivity's
                // event call.
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:ConnectionRemoved"/> event.
        /// </summary>
        /// <param name="e">
        /// The <see cref="ConnectionEventArgs"/> instance containing the event data.
        /// </param>
        private void OnConnectionRemoved(ConnectionEventArgs e)
        {
            var handler = this.ConnectionRemovedHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Fires the connection parameters updated event.
        /// </summary>
        /// <param name="args">The <see cref="ConnectionEventArgs"/> instance containing the event data.</param>
        private void OnConnectionParametersUpdated(ConnectionEventArgs args)
        {
            var handler = this.ConnectionParametersUpdatedHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:ConnectionUpdated"/> event.
        /// </summary>
        /// <param name="e">
        /// The <see cref="ConnectionEventArgs"/> instance containing the event data.
        /// </param>
        private void OnConnectionUpdated(ConnectionEventArgs e)
        {
            var handler = this.ConnectionUpdatedHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Throws an exception if the object has been disposed.
        /// </summary>
        private void ThrowExceptionIfObjectDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(Resources.ObjectDisposedException_ConnectionManagerDisposed);
            }
        }

        /// <summary>
        /// Throws an exception if the object has not been initialized.
        /// </summary>
        private void ThrowExceptionIfObjectNotInitialized()
        {
            // Guards GetAllConnections and RefreshConnection. The manager counts as initialized
            // only once InitializeInternal has run.
            if (!this.initialized)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_ConnectionManagerNotInitialized);
            }
        }
    }
}
