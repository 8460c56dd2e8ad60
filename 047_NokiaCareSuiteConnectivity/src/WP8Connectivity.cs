/*
 * Groups the underlying connections from fuseConnectivity into one Wp8ConnectionInternal per
 * derived port id and reports changes through the IConnection events. When MEF has satisfied the
 * imports, Initialize loads the existing eligible connections and then subscribes to the source's
 * events. Dispose unsubscribes those handlers. Added or updated source connections are merged into
 * their port group, or removed if they are no longer eligible. A group leaves internalConnections
 * only when its last underlying connection is removed.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Linq;

    [Export(typeof(IConnectivity))]
    public sealed class Wp8Connectivity : IConnectivity, IDisposable, IPartImportsSatisfiedNotification
    {
        #region Fields

        /// <summary>
        /// Keyed case-insensitively by the port id from GetPortId. Each value holds every tracked
        /// underlying connection that maps to that port id.
        /// </summary>
        private readonly Dictionary<string, Wp8ConnectionInternal> internalConnections = new Dictionary<string, Wp8ConnectionInternal>(StringComparer.OrdinalIgnoreCase);

        private readonly IFuseConnectivity fuseConnectivity;

        private readonly IWp8ConnectivityFilter connectivityFilter;

        #endregion Fields

        #region Constructors

        [ImportingConstructor]
        public Wp8Connectivity(IFuseConnectivity fuseConnectivity, IWp8ConnectivityFilter connectivityFilter)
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

        #endregion Constructors

        #region Events

        public event EventHandler<ConnectionEventArgs> ConnectionAdded;

        public event EventHandler<ConnectionEventArgs> ConnectionRemoved;

        public event EventHandler<ConnectionEventArgs> ConnectionParametersUpdated;

        public event EventHandler<ConnectionEventArgs> ConnectionUpdated;

        #endregion Events

        #region Public methods

        /// <summary>
        /// Existing connections are merged before the handlers are attached, so the initial set
        /// raises ConnectionAdded or ConnectionUpdated synchronously during this call.
        /// </summary>
        public void Initialize()
        {
            // handle existing connections
            foreach (FuseConnectionInternal connection in this.fuseConnectivity.GetConnections().Where(this.IsEligibleConnection))
            {
                this.AddOrUpdateConnection(connection);
            }

            // hook up events
            this.fuseConnectivity.ConnectionUpdated += this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionAdded += this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionRemoved += this.HandleConnectionRemoved;
            this.fuseConnectivity.ConnectionParametersUpdated += this.HandleConnectionParametersUpdated;
        }

        public Collection<IConnection> GetAllConnections()
        {
            // Returns a new list copied from the current groups, so later additions or removals do
            // not change it. The group objects themselves are shared.
            return new Collection<IConnection>(this.internalConnections.Values.Cast<IConnection>().ToList());
        }

        /// <summary>
        /// Connections of other types, and groups with no underlying connection, are ignored. Only
        /// the first underlying connection of the group is passed on to be refreshed.
        /// </summary>
        public void RefreshConnection(IConnection connection)
        {
            var connectivityInternal = connection as Wp8ConnectionInternal;
            if (connectivityInternal == null)
            {
                return;
            }

            FuseConnectionInternal firstFuseConnectionInternal = connectivityInternal.FuseConnectionInternalList.FirstOrDefault();
            if (firstFuseConnectionInternal == null)
            {
                return;
            }

            this.fuseConnectivity.RefreshConnection(firstFuseConnectionInternal);
        }

        /// <summary>
        /// Detaches the four handlers attached in Initialize. The tracked groups are left in place.
        /// </summary>
        public void Dispose()
        {
            this.fuseConnectivity.ConnectionUpdated -= this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionAdded -= this.HandleConnectionAddedOrUpdated;
            this.fuseConnectivity.ConnectionRemoved -= this.HandleConnectionRemoved;
            this.fuseConnectivity.ConnectionParametersUpdated -= this.HandleConnectionParametersUpdated;
        }

        /// <summary>
        /// Runs once MEF has supplied the constructor imports, so fuseConnectivity and
        /// connectivityFilter are set before Initialize uses them.
        /// </summary>
        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            this.Initialize();
        }

        /// <summary>
        /// For product ids ending in "0660" or "0661", drops the last '&amp;' and everything after
        /// it, so port ids that differ only in that final segment share one group. For example,
        /// "X&amp;1&amp;2" and "X&amp;1&amp;3" both become "X&amp;1". Ids ending in "066E", and
        /// connections without a product id, keep their full port id.
        /// </summary>
        private static string GetPortId(FuseConnectionInternal connection)
        {
            string portId = connection.PortId;

            if (string.IsNullOrEmpty(connection.ProductId))
            {
                return portId;
            }

            if (connection.ProductId.EndsWith("0660", StringComparison.Ordinal) ||
                connection.ProductId.EndsWith("0661", StringComparison.Ordinal))
            {
                int index = portId.LastIndexOf('&');
                return portId.Remove(index);
            }
            return portId;
        }

        #endregion Public methods

        #region Private methods.

        /// <summary>
        /// A connection is tracked only when the filter does not reject it. With the default
        /// filter, that means its product id matches one of the filter's patterns.
        /// </summary>
        private bool IsEligibleConnection(FuseConnectionInternal connection)
        {
            return !this.connectivityFilter.PreFilterConnection(connection);
        }

        /// <summary>
        /// ConnectionId and PortId both get the derived port id, so ConnectionId equals the
        /// dictionary key. The collection initializer adds the connection to the list created by
        /// the constructor, because the list's setter is private.
        /// </summary>
        private Wp8ConnectionInternal CreateWp8ConnectionInternal(FuseConnectionInternal connection)
        {
            string portId = GetPortId(connection);

            return new Wp8ConnectionInternal
            {
                ConnectionId = portId,
                FuseConnectionInternalList = { connection },
                Information = connection.Information,
                MediaType = connection.MediaType,
                PortId = portId,
                ProductConnected = connection.ProductConnected,
                ProductId = connection.ProductId,
                ProductIdentified = connection.ProductIdentified,
                ProductName = connection.ProductName,
                ProductType = connection.ProductType
            };
        }

        /// <summary>
        /// Compares ConnectionIds case-insensitively, so the same underlying connection is never
        /// listed twice in one group.
        /// </summary>
        private bool TryAddConnectionInternal(Wp8ConnectionInternal internalConnection, FuseConnectionInternal connection)
        {
            if (internalConnection.FuseConnectionInternalList.Exists(
                c => string.Equals(c.ConnectionId, connection.ConnectionId, StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }

            internalConnection.FuseConnectionInternalList.Add(connection);
            return true;
        }

        /// <summary>
        /// Copies only ConnectionName onto the stored underlying connection, which may be a
        /// different object from e.Connection. Events for connections not being tracked are
        /// dropped.
        /// </summary>
        private void HandleConnectionParametersUpdated(object sender, FuseConnectionInternalEventArgs e)
        {
            Wp8ConnectionInternal internalConnection;
            FuseConnectionInternal connection;
            if (!this.TryGetConnections(e.Connection, out internalConnection, out connection))
            {
                return;
            }

            connection.ConnectionName = e.Connection.ConnectionName;

            this.RaiseEvent(this.ConnectionParametersUpdated, new ConnectionEventArgs(internalConnection));
        }

        /// <summary>
        /// An update that makes a tracked connection ineligible removes it from its group.
        /// Ineligible connections that were never tracked are ignored.
        /// </summary>
        private void HandleConnectionAddedOrUpdated(object sender, FuseConnectionInternalEventArgs e)
        {
            // Check if the connection is eligible. If yes, add or update
            if (this.IsEligibleConnection(e.Connection))
            {
                this.AddOrUpdateConnection(e.Connection);

                return;
            }

            // Check if this present then remove else take no action.
            if (this.ContainsConnection(e.Connection))
            {
                this.RemoveConnection(e.Connection);
            }
        }

        /// <summary>
        /// Removal notices for connections that are not tracked produce no event.
        /// </summary>
        private void HandleConnectionRemoved(object sender, FuseConnectionInternalEventArgs e)
        {
            if (!this.ContainsConnection(e.Connection))
            {
                return;
            }

            this.RemoveConnection(e.Connection);
        }

        private bool ContainsConnection(FuseConnectionInternal connection)
        {
            Wp8ConnectionInternal internalConnection;
            FuseConnectionInternal connectionInternal;
            return this.TryGetConnections(connection, out internalConnection, out connectionInternal);
        }

        /// <summary>
        /// Flattens every group's list and matches on ConnectionId case-insensitively.
        /// SingleOrDefault throws InvalidOperationException if the same ConnectionId appears in
        /// more than one group, so each id must stay in at most one group.
        /// </summary>
        private bool TryGetConnections(FuseConnectionInternal reference, out Wp8ConnectionInternal internalConnection, out FuseConnectionInternal connection)
        {
            var result = this.internalConnections
                             .Select(p => p.Value)
                             .SelectMany(ci => ci.FuseConnectionInternalList.Select(fc => new { ConnectionId = fc.ConnectionId, InternalConnection = ci, Connection = fc }))
                             .SingleOrDefault(c => string.Equals(c.ConnectionId, reference.ConnectionId, StringComparison.OrdinalIgnoreCase));

            if (result == null)
            {
                internalConnection = null;
                connection = null;
                return false;
            }

            internalConnection = result.InternalConnection;
            connection = result.Connection;

            return true;
        }

        private void RemoveConnection(FuseConnectionInternal reference)
        {
            Wp8ConnectionInternal internalConnection;
            FuseConnectionInternal connection;
            if (!this.TryGetConnections(reference, out internalConnection, out connection))
            {
                return;
            }

            // find itself
            internalConnection.FuseConnectionInternalList.Remove(connection);

            // When the last underlying connection leaves, the group's product data is cleared
            // first. ConnectionUpdated is raised with the cleared data, then the group is removed
            // from the dictionary before ConnectionRemoved is raised, so GetAllConnections no
            // longer returns it at that point.
            if (internalConnection.FuseConnectionInternalList.Count == 0)
            {
                internalConnection.ProductConnected = false;
                internalConnection.ProductIdentified = false;
                internalConnection.ProductType = string.Empty;
                internalConnection.ProductName = string.Empty;
                internalConnection.ProductId = string.Empty;

                this.RaiseEvent(this.ConnectionUpdated, new ConnectionEventArgs(internalConnection));

                this.internalConnections.Remove(internalConnection.ConnectionId);

                this.RaiseEvent(this.ConnectionRemoved, new ConnectionEventArgs(internalConnection));

                return;
            }

            // The group still has underlying connections, so subscribers only see an update.
            this.RaiseEvent(this.ConnectionUpdated, new ConnectionEventArgs(internalConnection));
        }

        /// <summary>
        /// The first connection with a given derived port id creates its group and raises
        /// ConnectionAdded. Later ones overwrite the group's product fields with their own values,
        /// but MediaType, ConnectionId and PortId stay unchanged. The connection is appended if its
        /// ConnectionId is new, and ConnectionUpdated is raised even when nothing was appended.
        /// </summary>
        private void AddOrUpdateConnection(FuseConnectionInternal connection)
        {
            string portId = GetPortId(connection);

            Wp8ConnectionInternal connectionInternal;
            if (!this.internalConnections.TryGetValue(portId, out connectionInternal))
            {
                // create new connection
                Wp8ConnectionInternal wp8ConnectionInternal = this.CreateWp8ConnectionInternal(connection);

                // push initial item into collection
                this.internalConnections.Add(wp8ConnectionInternal.ConnectionId, wp8ConnectionInternal);

                this.RaiseEvent(this.ConnectionAdded, new ConnectionEventArgs(wp8ConnectionInternal));
                return;
            }

            // update product data
            connectionInternal.ProductType = connection.ProductType;
            connectionInternal.ProductId = connection.ProductId;
            connectionInternal.ProductName = connection.ProductName;
            connectionInternal.ProductConnected = connection.ProductConnected;
            connectionInternal.ProductIdentified = connection.ProductIdentified;
            connectionInternal.Information = connection.Information;
            // update connections, com ports
            this.TryAddConnectionInternal(connectionInternal, connection);
            this.RaiseEvent(this.ConnectionUpdated, new ConnectionEventArgs(connectionInternal));
        }

        /// <summary>
        /// The null check covers events with no subscribers. Handlers run synchronously on the
        /// thread that raised the source event.
        /// </summary>
        private void RaiseEvent<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }

        #endregion Private methods.
    }

    /// <summary>
    /// Returning true excludes the connection from Wp8Connectivity.
    /// </summary>
    public interface IWp8ConnectivityFilter
    {
        bool PreFilterConnection(FuseConnectionInternal connection);
    }
}
