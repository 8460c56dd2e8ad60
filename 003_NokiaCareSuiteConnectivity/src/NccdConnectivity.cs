/*
 * Mirrors the fuse connectivity layer's connections as NCCD connections, keeping only those the
 * filter does not reject. Once MEF has satisfied the imports, Initialize copies the current
 * eligible connections into a dictionary keyed by connection id and then subscribes to the fuse
 * events. Dispose unsubscribes from them. Each fuse add or update is checked against the filter
 * again, so a connection can enter or leave the set later. Each change is re-raised as this
 * class's own event, carrying the NCCD copy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;

namespace Nokia.CareSuite.Connectivity
{
    [Export(typeof(IConnectivity))]
    public sealed class NccdConnectivity : IConnectivity, IDisposable, IPartImportsSatisfiedNotification
    {
        private readonly IFuseConnectivity fuseConnectivity;
        private readonly INccdConnectivityFilter connectivityFilter;

        /// <summary>
        /// Lookups ignore case, so ids that differ only in case share one entry.
        /// </summary>
        private readonly Dictionary<string, NccdConnectionInternal> internalConnections =
            new Dictionary<string, NccdConnectionInternal>(StringComparer.OrdinalIgnoreCase);

        [ImportingConstructor]
        public NccdConnectivity(IFuseConnectivity fuseConnectivity, INccdConnectivityFilter connectivityFilter)
        {
            if (fuseConnectivity == null)
            {
                throw new ArgumentNullException("fuseConnectivity");
            }

            if (connectivityFilter == null)
            {
                throw new ArgumentNullException("connectivityFilter");
            }

            this.fuseConnectivity = fuseConnectivity;
            this.connectivityFilter = connectivityFilter;
        }

        public event EventHandler<ConnectionEventArgs> ConnectionAdded;

        public event EventHandler<ConnectionEventArgs> ConnectionRemoved;

        public event EventHandler<ConnectionEventArgs> ConnectionParametersUpdated;

        public event EventHandler<ConnectionEventArgs> ConnectionUpdated;

        /// <summary>
        /// Takes the snapshot first and subscribes afterwards; snapshot connections raise no
        /// ConnectionAdded. Dictionary.Add throws if an id is already present, so this must run
        /// once, on an empty dictionary; OnImportsSatisfied already calls it.
        /// </summary>
        public void Initialize()
        {
            foreach (NccdConnectionInternal connection in this.fuseConnectivity.GetConnections()
                .Where(this.IsEligibleConnection)
                .Select(this.CreateNccdConnectionInternal))
            {
                this.internalConnections.Add(connection.ConnectionId, connection);
            }

            this.fuseConnectivity.ConnectionUpdated += this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionAdded += this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionRemoved += this.HandleConnectionRemoved;
            this.fuseConnectivity.ConnectionParametersUpdated += this.HandleConnectionParametersUpdated;
        }

        /// <summary>
        /// Builds a new list from the current values, so adds or removes made later don't change a
        /// collection already handed out.
        /// </summary>
        public Collection<IConnection> GetAllConnections()
        {
            return new Collection<IConnection>(this.internalConnections.Values.Cast<IConnection>().ToList());
        }

        /// <summary>
        /// Objects not created by this class are ignored without error; otherwise the refresh is
        /// sent to the fuse connection the object was built from.
        /// </summary>
        public void RefreshConnection(IConnection connection)
        {
            NccdConnectionInternal nccdConnection = connection as NccdConnectionInternal;

            if (nccdConnection != null)
            {
                this.fuseConnectivity.RefreshConnection(nccdConnection.FuseConnectionInternal);
            }
        }

        public void Dispose()
        {
            this.fuseConnectivity.ConnectionUpdated -= this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionAdded -= this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionRemoved -= this.HandleConnectionRemoved;
            this.fuseConnectivity.ConnectionParametersUpdated -= this.HandleConnectionParametersUpdated;
        }

        /// <summary>
        /// MEF calls this after the importing constructor has run, which starts tracking without
        /// any further call from outside.
        /// </summary>
        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            this.Initialize();
        }

        /// <summary>
        /// Inverts the filter, whose true result means the connection should be dropped.
        /// </summary>
        private bool IsEligibleConnection(FuseConnectionInternal connection)
        {
            return !this.connectivityFilter.PreFilterConnection(connection);
        }

        private NccdConnectionInternal CreateNccdConnectionInternal(FuseConnectionInternal connection)
        {
            NccdConnectionInternal nccdConnection = new NccdConnectionInternal();

            // Fill the connection with information.
            nccdConnection.ConnectionId = connection.ConnectionId;
            nccdConnection.ConnectionName = connection.ConnectionName;
            nccdConnection.Information = connection.Information;
            nccdConnection.MediaType = connection.MediaType;
            nccdConnection.PortId = connection.PortId;
            nccdConnection.ProductConnected = connection.ProductConnected;
            nccdConnection.ProductId = connection.ProductId;
            nccdConnection.ProductIdentified = connection.ProductIdentified;
            nccdConnection.ProductName = connection.ProductName;
            nccdConnection.ProductType = connection.ProductType;
            nccdConnection.FuseConnectionInternal = connection;

            return nccdConnection;
        }

        /// <summary>
        /// Only the name is copied, and ids that are not tracked are ignored. The event carries the
        /// same instance held in the dictionary, so handlers holding it see the new name.
        /// </summary>
        private void HandleConnectionParametersUpdated(object sender, FuseConnectionInternalEventArgs e)
        {
            NccdConnectionInternal connection;
            if (!this.internalConnections.TryGetValue(e.Connection.ConnectionId, out connection))
            {
                return;
            }

            // Update internal connection information.
            connection.ConnectionName = e.Connection.ConnectionName;

            this.RaiseEvent(this.ConnectionParametersUpdated, new ConnectionEventArgs(connection));
        }

        /// <summary>
        /// Adds and updates share this path because an update can change eligibility. For example,
        /// an untracked connection that now passes the filter is added and raises ConnectionAdded,
        /// while a tracked one that now fails is removed.
        /// </summary>
        private void HandleConnectionAddedOrUpdated(object sender, FuseConnectionInternalEventArgs e)
        {
            if (this.IsEligibleConnection(e.Connection))
            {
                this.AddOrUpdateConnection(e.Connection);
            }
            else
            {
                // In this case one of the connection factors changed which because
                // the connection no being eligible anymore. This means we should
                // delegate the removal request.
                if (this.internalConnections.ContainsKey(e.Connection.ConnectionId))
                {
                    this.RemoveConnection(e.Connection);
                }
            }
        }

        private void HandleConnectionRemoved(object sender, FuseConnectionInternalEventArgs e)
        {
            // A removal for an id that is not tracked raises no event.
            if (this.internalConnections.ContainsKey(e.Connection.ConnectionId))
            {
                this.RemoveConnection(e.Connection);
            }
        }

        /// <summary>
        /// Clears the product fields and raises ConnectionUpdated before the entry leaves the
        /// dictionary. Handlers of that event therefore still find the connection in
        /// GetAllConnections, while ConnectionRemoved handlers no longer do.
        /// </summary>
        private void RemoveConnection(FuseConnectionInternal connection)
        {
            NccdConnectionInternal internalConnection;
            if (!this.internalConnections.TryGetValue(connection.ConnectionId, out internalConnection))
            {
                return;
            }

            // Update internal connection information.
            internalConnection.ProductConnected = false;
            internalConnection.ProductIdentified = false;
            internalConnection.ProductType = string.Empty;
            internalConnection.ProductName = string.Empty;
            internalConnection.ProductId = string.Empty;

            this.RaiseEvent(this.ConnectionUpdated, new ConnectionEventArgs(internalConnection));

            // UI can listen either to this followed by connection removed, or ConnectionUpdated event.
            this.internalConnections.Remove(internalConnection.ConnectionId);

            this.RaiseEvent(this.ConnectionRemoved, new ConnectionEventArgs(internalConnection));
        }

        /// <summary>
        /// A fresh copy is always built. On an update, the dictionary entry is replaced by a new
        /// object, so handlers still holding the old instance don't see the new values.
        /// </summary>
        private void AddOrUpdateConnection(FuseConnectionInternal connection)
        {
            NccdConnectionInternal internalConnection = this.CreateNccdConnectionInternal(connection);

            if (!this.internalConnections.ContainsKey(internalConnection.ConnectionId))
            {
                this.internalConnections.Add(internalConnection.ConnectionId, internalConnection);

                this.RaiseEvent(this.ConnectionAdded, new ConnectionEventArgs(internalConnection));
            }
            else
            {
                this.internalConnections[internalConnection.ConnectionId] = internalConnection;

                this.RaiseEvent(this.ConnectionUpdated, new ConnectionEventArgs(internalConnection));
            }
        }

        /// <summary>
        /// Handlers run synchronously on the thread that raised the fuse event, with this instance
        /// as sender; with no subscribers, nothing happens.
        /// </summary>
        private void RaiseEvent<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
