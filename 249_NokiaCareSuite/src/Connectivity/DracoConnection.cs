/*
 * Follows the selected connection and keeps one Connection attached while the selection is an
 * NccdConnectionInternal with a non-empty id. On each change or update, under syncRoot, it records
 * ConnectionId and ProductConnected, detaches the previous connection and attaches a new one for a
 * non-empty id. It then raises ConnectionStateChanged outside the lock. GetConnection hands the
 * current connection to consumers such as Draco under the same lock.
 */
using System;
using System.ComponentModel.Composition;
using Nokia.CareSuite.Diagnostics;
using Nokia.Fuse;

namespace Nokia.CareSuite.Connectivity
{
    [Export(typeof(IDracoConnection))]
    public sealed partial class DracoConnection : IDracoConnection, IPartImportsSatisfiedNotification
    {
        private readonly ISelectedConnection selectedConnection;
        private readonly FuseService fuseService;
        private readonly IConnectionManagement connectionManagement;
        /// <summary>
        /// Invoked for every attach; each refresh with a non-empty id gets a new instance.
        /// </summary>
        private readonly Func<Connection> createFuseConnection;
        /// <summary>
        /// Guards ConnectionId, ProductConnected and fuseConnection between RefreshConnectionData
        /// and GetConnection.
        /// </summary>
        private readonly object syncRoot = new object();
        private Connection fuseConnection;
        private bool disposed;

        [ImportingConstructor]
        public DracoConnection(ISelectedConnection selectedConnection)
            : this(selectedConnection, new FuseService())
        {
        }

        internal DracoConnection(
            ISelectedConnection selectedConnection,
            FuseService fuseService,
            Func<Connection> createFuseConnection,
            ConnectionManagement connectionManagement)
        {
            if (selectedConnection == null)
            {
                throw new ArgumentNullException("selectedConnection");
            }

            this.selectedConnection = selectedConnection;
            this.fuseService = fuseService;
            this.createFuseConnection = createFuseConnection;
            this.connectionManagement = connectionManagement;
        }

        public event EventHandler<DracoConnectionStateChangedEventArgs> ConnectionStateChanged;

        public string ConnectionId { get; private set; }

        public bool ProductConnected { get; private set; }

        [CLSCompliant(false)]
        public FuseService FuseService
        {
            get { return fuseService; }
        }

        public void Initialize()
        {
            selectedConnection.ConnectionChanged += HandleConnectionChanged;
            selectedConnection.ConnectionUpdated += HandleConnectionChanged;

            // The initial refresh raises ConnectionStateChanged even though nothing has changed,
            // so listeners get the starting state.
            RefreshConnectionData(selectedConnection.Connection);
        }

        [Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
        public void SuppressEvents(bool suppress)
        {
            selectedConnection.SuppressEvents(suppress);
        }

        public void SuppressEvents()
        {
            selectedConnection.SuppressEvents();
        }

        public void ResumeEvents()
        {
            selectedConnection.ResumeEvents();
        }

        public void Refresh()
        {
            selectedConnection.Refresh();
        }

        /// <summary>
        /// Returns null when no id is recorded; the lock keeps callers from seeing the field while
        /// a refresh is replacing it.
        /// </summary>
        [CLSCompliant(false)]
        public Connection GetConnection()
        {
            lock (syncRoot)
            {
                return fuseConnection;
            }
        }

        /// <summary>
        /// Unsubscribes and detaches the current connection; later calls return at once.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            selectedConnection.ConnectionChanged -= HandleConnectionChanged;
            selectedConnection.ConnectionUpdated -= HandleConnectionChanged;

            if (fuseConnection != null)
            {
                fuseConnection.Detach();
            }

            disposed = true;
        }

        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            Initialize();
        }

        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            RefreshConnectionData(e.Connection);
        }

        private void RefreshConnectionData(IConnection connection)
        {
            DracoConnectionStateChangedEventArgs changedEventArgs;
            lock (syncRoot)
            {
                var oldConnectionId = ConnectionId;

                // Only this connection type is attached; any other type, including null, clears
                // the id and the product flag.
                var internalConnection = connection as NccdConnectionInternal;
                if (internalConnection != null)
                {
                    ConnectionId = connection.ConnectionId;
                    ProductConnected = connection.ProductConnected && connection.ProductIdentified;
                }
                else
                {
                    ConnectionId = null;
                    ProductConnected = false;
                }

                // Any previously recorded id leads to a detach, so even an unchanged id gets a
                // fresh connection on every change or update event.
                if (!string.IsNullOrEmpty(oldConnectionId) && fuseConnection != null)
                {
                    fuseConnection.Detach();
                    fuseConnection = null;
                }

                if (!string.IsNullOrEmpty(ConnectionId))
                {
                    // The connection identifier is resolved before the connection is created and
                    // attached.
                    var connectionIdentifier = 
                        connectionManagement.GetConnectionIdentifier(ConnectionId);
                    fuseConnection = createFuseConnection();
                    fuseConnection.Attach(connectionIdentifier);
                }

                // The arguments are built inside the lock so they match this refresh, and they are
                // raised after release so handlers do not run while holding syncRoot.
                changedEventArgs = new DracoConnectionStateChangedEventArgs(ConnectionId, ProductConnected);
            }
            OnProductStateChanged(changedEventArgs);
        }

        private void OnProductStateChanged(DracoConnectionStateChangedEventArgs args)
        {
            // The handler is copied to a local so a concurrent unsubscribe cannot cause a null
            // invocation.
            var stateChanged = ConnectionStateChanged;
            if (stateChanged != null)
            {
                stateChanged(this, args);
            }
        }
    }
}
