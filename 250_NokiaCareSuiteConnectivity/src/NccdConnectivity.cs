/*
 * Republishes each connection reported by an IFuseConnectivity, one to one, as an
 * NccdConnectionInternal keyed by the source ConnectionId, and raises its own added, updated,
 * removed and parameter events. A filter decides which source connections are kept. Initialize
 * loads the current eligible connections and then subscribes to the source events; Dispose
 * detaches those handlers. Added and updated events build a fresh wrapper that replaces the stored
 * one rather than changing it.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    /// <summary>
    /// Concrete implementation of <see cref="IConnectivity"/> for NCCD compatible devices.
    /// </summary>
    [Export(typeof(IConnectivity))]
    public sealed class NccdConnectivity : IConnectivity, IDisposable, IPartImportsSatisfiedNotification
    {
        private readonly IFuseConnectivity fuseConnectivity;

        /// <summary>
        /// Keyed by the source ConnectionId, ignoring case. Every handler looks connections up here
        /// by ID, never by object reference.
        /// </summary>
        private readonly Dictionary<string, NccdConnectionInternal> internalConnections = new Dictionary<string, NccdConnectionInternal>(StringComparer.OrdinalIgnoreCase);

        private readonly INccdConnectivityFilter connectivityFilter;

        /// <summary>
        /// Initializes an instance of the <see cref="NccdConnectivity"/> class.
        /// </summary>
        /// <param name="fuseConnectivity">
        /// "Real" connectivity upon which this instance depends.
        /// </param>
        /// <param name="connectivityFilter">
        /// Filters connections through which connections from 'fuseConnectivity'
        /// are filtered/transformed.
        /// </param>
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

        /// <summary>
        /// Raised when a connection is added.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionAdded;

        /// <summary>
        /// Raised when a connection is removed.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionRemoved;

        /// <summary>
        /// Raised when the parameters of a connection changes.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionParametersUpdated;

        /// <summary>
        /// Raised when a connection is updated.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionUpdated;

        /// <summary>
        /// Initializes this.
        /// </summary>
        public void Initialize()
        {
            // The initial load adds wrappers straight to the dictionary and raises no
            // ConnectionAdded event. Dictionary.Add throws ArgumentException if two eligible
            // connections share a ConnectionId ignoring case.
            var connections = this.fuseConnectivity.GetConnections().Where(connection => this.IsEligibleConnection(connection)).Select(this.CreateNccdConnectionInternal);

            foreach (var connection in connections)
            {
                this.internalConnections.Add(connection.ConnectionId, connection);
            }

            // Attached only after the initial load, and added and updated source events share one
            // handler. Each call attaches all four handlers again.
            this.fuseConnectivity.ConnectionUpdated += this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionAdded += this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionRemoved += this.HandleConnectionRemoved;
            this.fuseConnectivity.ConnectionParametersUpdated += this.HandleConnectionParametersUpdated;
        }

        /// <summary>
        /// Retrieves all connections.
        /// </summary>
        /// <returns>All connections</returns>
        public System.Collections.ObjectModel.Collection<IConnection> GetAllConnections()
        {
            // Returns a new list of the current wrappers; later changes to the dictionary don't
            // affect it.
            return new System.Collections.ObjectModel.Collection<IConnection>(this.internalConnections.Values.Cast<IConnection>().ToList());
        }

        /// <summary>
        /// Passes the wrapped source connection back to the source for refresh. Objects that aren't
        /// NccdConnectionInternal are ignored.
        /// </summary>
        public void RefreshConnection(IConnection connection)
        {
            var internalConnection = connection as NccdConnectionInternal;
            if (internalConnection != null)
            {
                this.fuseConnectivity.RefreshConnection(internalConnection.FuseConnectionInternal);
            }
        }

        /// <summary>
        /// Disposes object resources.
        /// </summary>
        public void Dispose()
        {
            // Only detaches the handlers; tracked wrappers remain and no events are raised.
            this.fuseConnectivity.ConnectionUpdated -= this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionAdded -= this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionRemoved -= this.HandleConnectionRemoved;
            this.fuseConnectivity.ConnectionParametersUpdated -= this.HandleConnectionParametersUpdated;
        }

        /// <summary>
        /// Called via MEF to indicate import satisfaction.
        /// </summary>
        void System.ComponentModel.Composition.IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            // Start 'physical connectivity' after all dependencies have been satisfied.
            this.Initialize();
        }

        private bool IsEligibleConnection(FuseConnectionInternal connection)
        {
            // PreFilterConnection returning true excludes the connection, hence the negation.
            return !this.connectivityFilter.PreFilterConnection(connection);
        }

        /// <summary>
        /// Copies every field from the source connection and keeps a reference to it for
        /// RefreshConnection. The wrapper's ConnectionId becomes the dictionary key.
        /// </summary>
        private NccdConnectionInternal CreateNccdConnectionInternal(FuseConnectionInternal connection)
        {
            return new NccdConnectionInternal()
            {
                ConnectionId = connection.ConnectionId,
                ConnectionName = connection.ConnectionName,
                Information = connection.Information,
                MediaType = connection.MediaType,
                PortId = connection.PortId,
                ProductConnected = connection.ProductConnected,
                ProductId = connection.ProductId,
                ProductIdentified = connection.ProductIdentified,
                ProductName = connection.ProductName,
                ProductType = connection.ProductType,
                FuseConnectionInternal = connection
            };
        }

        /// <summary>
        /// Copies only ConnectionName onto the stored wrapper and raises
        /// ConnectionParametersUpdated. Unknown ConnectionIds are ignored.
        /// </summary>
        private void HandleConnectionParametersUpdated(object sender, FuseConnectionInternalEventArgs e)
        {
            NccdConnectionInternal internalConnection;
            if (!this.internalConnections.TryGetValue(e.Connection.ConnectionId, out internalConnection))
            {
                return;
            }

            internalConnection.ConnectionName = e.Connection.ConnectionName;
            this.RaiseEvent(this.ConnectionParametersUpdated, new ConnectionEventArgs(internalConnection));
        }

        /// <summary>
        /// Eligible connections are added or replaced. A tracked connection that the filter now
        /// rejects is removed, and an untracked rejected one is ignored.
        /// </summary>
        private void HandleConnectionAddedOrUpdated(object sender, FuseConnectionInternalEventArgs e)
        {
            if (this.IsEligibleConnection(e.Connection))
            {
                this.AddOrUpdateConnection(e.Connection);
            }
            else
            {
                if (this.internalConnections.ContainsKey(e.Connection.ConnectionId))
                {
                    this.RemoveConnection(e.Connection);
                }
            }
        }

        private void HandleConnectionRemoved(object sender, FuseConnectionInternalEventArgs e)
        {
            if (this.internalConnections.ContainsKey(e.Connection.ConnectionId))
            {
                this.RemoveConnection(e.Connection);
            }
        }

        /// <summary>
        /// Clears the product fields and raises ConnectionUpdated with that cleared state, then
        /// removes the wrapper and raises ConnectionRemoved, so subscribers see the update before
        /// the removal. The same object is passed to both events.
        /// </summary>
        private void RemoveConnection(FuseConnectionInternal connection)
        {
            NccdConnectionInternal internalConnection;
            if (!this.internalConnections.TryGetValue(connection.ConnectionId, out internalConnection))
            {
                return;
            }

            internalConnection.ProductConnected = false;
            internalConnection.ProductIdentified = false;
            internalConnection.ProductType = string.Empty;
            internalConnection.ProductName = string.Empty;
            internalConnection.ProductId = string.Empty;

            this.RaiseEvent(this.ConnectionUpdated, new ConnectionEventArgs(internalConnection));
            this.internalConnections.Remove(internalConnection.ConnectionId);
            this.RaiseEvent(this.ConnectionRemoved, new ConnectionEventArgs(internalConnection));
        }

        /// <summary>
        /// Always builds a new wrapper. A new ConnectionId is added and ConnectionAdded raised. An
        /// existing entry is replaced and ConnectionUpdated raised with the new object, so wrappers
        /// handed out earlier through events or GetAllConnections keep their old values and are no
        /// longer in the dictionary.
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
        /// Taking the delegate as an argument means the null check and the call use the same
        /// snapshot. With no subscribers nothing is raised.
        /// </summary>
        private void RaiseEvent<T>(EventHandler<T> handler, T args)
            where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
