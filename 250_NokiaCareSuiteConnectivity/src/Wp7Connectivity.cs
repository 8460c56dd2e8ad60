/*
 * Connectivity for WP7 compatible devices: takes the Fuse connections that the WP7 filter lets
 * through and reports each one as a Wp7ConnectionInternal. Same pattern as NccdConnectivity.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Linq;

    /// <summary>
    /// Concrete implementation of <see cref="IConnectivity"/> for WP7 compatible devices.
    /// </summary>
    [Export(typeof(IConnectivity))]
    public sealed class Wp7Connectivity : IConnectivity, IDisposable, IPartImportsSatisfiedNotification
    {
        private readonly IFuseConnectivity fuseConnectivity;

        private readonly Dictionary<string, Wp7ConnectionInternal> internalConnections = new Dictionary<string, Wp7ConnectionInternal>(StringComparer.OrdinalIgnoreCase);

        private readonly IWp7ConnectivityFilter connectivityFilter;

        /// <summary>
        /// Initializes an instance of the <see cref="Wp7Connectivity"/> class.
        /// </summary>
        /// <param name="fuseConnectivity">
        /// "Real" connectivity upon which this instance depends.
        /// </param>
        /// <param name="connectivityFilter">
        /// Filter through which connections from 'fuseConnectivity' are filtered.
        /// </param>
        [ImportingConstructor]
        public Wp7Connectivity(IFuseConnectivity fuseConnectivity, IWp7ConnectivityFilter connectivityFilter)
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
            foreach (var connection in this.fuseConnectivity.GetConnections().Where(this.IsEligibleConnection).Select(this.CreateWp7ConnectionInternal))
            {
                this.internalConnections.Add(connection.ConnectionId, connection);
            }

            this.fuseConnectivity.ConnectionUpdated += this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionAdded += this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionRemoved += this.HandleConnectionRemoved;
            this.fuseConnectivity.ConnectionParametersUpdated += this.HandleConnectionParametersUpdated;
        }

        /// <summary>
        /// Retrieves all connections.
        /// </summary>
        /// <returns>All connections</returns>
        public Collection<IConnection> GetAllConnections()
        {
            return new Collection<IConnection>(this.internalConnections.Values.Cast<IConnection>().ToList());
        }

        /// <summary>
        /// Reads the product data of a connection again.
        /// </summary>
        /// <param name="connection">The connection to refresh.</param>
        public void RefreshConnection(IConnection connection)
        {
            var internalConnection = connection as Wp7ConnectionInternal;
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
            this.fuseConnectivity.ConnectionUpdated -= this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionAdded -= this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionRemoved -= this.HandleConnectionRemoved;
            this.fuseConnectivity.ConnectionParametersUpdated -= this.HandleConnectionParametersUpdated;
        }

        /// <summary>
        /// Called via MEF to indicate import satisfaction.
        /// </summary>
        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            this.Initialize();
        }

        private bool IsEligibleConnection(FuseConnectionInternal connection)
        {
            return !this.connectivityFilter.PreFilterConnection(connection);
        }

        private Wp7ConnectionInternal CreateWp7ConnectionInternal(FuseConnectionInternal connection)
        {
            return new Wp7ConnectionInternal()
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

        private void HandleConnectionParametersUpdated(object sender, FuseConnectionInternalEventArgs e)
        {
            Wp7ConnectionInternal internalConnection;
            if (!this.internalConnections.TryGetValue(e.Connection.ConnectionId, out internalConnection))
            {
                return;
            }

            internalConnection.ConnectionName = e.Connection.ConnectionName;
            this.RaiseEvent(this.ConnectionParametersUpdated, new ConnectionEventArgs(internalConnection));
        }

        private void HandleConnectionAddedOrUpdated(object sender, FuseConnectionInternalEventArgs e)
        {
            if (this.IsEligibleConnection(e.Connection))
            {
                this.AddOrUpdateConnection(e.Connection);
            }
            else if (this.internalConnections.ContainsKey(e.Connection.ConnectionId))
            {
                this.RemoveConnection(e.Connection);
            }
        }

        private void HandleConnectionRemoved(object sender, FuseConnectionInternalEventArgs e)
        {
            if (this.internalConnections.ContainsKey(e.Connection.ConnectionId))
            {
                this.RemoveConnection(e.Connection);
            }
        }

        private void RemoveConnection(FuseConnectionInternal connection)
        {
            Wp7ConnectionInternal internalConnection;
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

        private void AddOrUpdateConnection(FuseConnectionInternal connection)
        {
            Wp7ConnectionInternal internalConnection = this.CreateWp7ConnectionInternal(connection);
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
