/*
 * Merges the device connections reported by an IFuseConnectivity into groups keyed by a port ID,
 * and republishes those groups as IConnection objects with its own added, updated, removed and
 * parameter events. Connections the filter rejects are skipped. For product IDs ending in 069A or
 * 069B, connections whose port IDs differ only after the last '&' share one group. Initialize
 * loads the current connections and then subscribes to the source events, whose handlers all route
 * through AddOrUpdateConnection and RemoveConnection; Dispose detaches them. The
 * internalConnections dictionary is the shared state, and a member connection is found by
 * searching every group's list.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    /// <summary>
    /// Concrete implementation of <see cref="IConnectivity"/> for Maukka compatible devices.
    /// </summary>
    [Export(typeof(IConnectivity))]
    public sealed class MaukkaConnectivity : IConnectivity, IDisposable, IPartImportsSatisfiedNotification
    {
        private readonly IFuseConnectivity fuseConnectivity;

        /// <summary>
        /// Maps a group's port ID to the group, ignoring case, to match the OrdinalIgnoreCase
        /// comparisons used when port IDs and connection IDs are compared elsewhere in this class.
        /// </summary>
        private readonly Dictionary<string, MaukkaConnectionInternal> internalConnections = new Dictionary<string, MaukkaConnectionInternal>(StringComparer.OrdinalIgnoreCase);

        private readonly IMaukkaConnectivityFilter connectivityFilter;

        /// <summary>
        /// Initializes an instance of the <see cref="MaukkaConnectivity"/> class.
        /// </summary>
        /// <param name="fuseConnectivity">
        /// "Real" connectivity upon which this instance depends.
        /// </param>
        /// <param name="connectivityFilter">
        /// Filters connections through which connections from 'fuseConnectivity'
        /// are filtered/transformed.
        /// </param>
        [ImportingConstructor]
        public MaukkaConnectivity(IFuseConnectivity fuseConnectivity, IMaukkaConnectivityFilter connectivityFilter)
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
        /// Raised when a connection's primary interface (port) is updated and the previous primary interface is replaced.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionUpdated;

        /// <summary>
        /// Initializes this.
        /// </summary>
        public void Initialize()
        {
            // Each eligible existing connection goes through AddOrUpdateConnection, so grouping
            // and ConnectionAdded or ConnectionUpdated events happen during the initial load just
            // as for later source events.
            var connections = this.fuseConnectivity.GetConnections().Where(connection => this.IsEligibleConnection(connection));
            foreach (var connection in connections)
            {
                this.AddOrUpdateConnection(connection);
            }

            // Handlers are attached only after the initial load. Added and updated source events
            // share one handler because it decides between adding, updating and removing. Each
            // call attaches all four handlers again; in the shown code Initialize runs from
            // OnImportsSatisfied.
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
            // Returns a new list of the current groups, so later additions or removals don't
            // change it. The group objects in it are live and keep being updated in place.
            return new System.Collections.ObjectModel.Collection<IConnection>(this.internalConnections.Values.Cast<IConnection>().ToList());
        }

        /// <summary>
        /// Refreshes a group by asking the source to refresh only its first member, the
        /// earliest-added one still in the list. Objects not of this type, and groups with no
        /// members, are ignored.
        /// </summary>
        public void RefreshConnection(IConnection connection)
        {
            var internalConnection = connection as MaukkaConnectionInternal;
            if (internalConnection == null)
            {
                return;
            }

            var fuseConnection = internalConnection.FuseConnectionInternalList.FirstOrDefault();
            if (fuseConnection != null)
            {
                this.fuseConnectivity.RefreshConnection(fuseConnection);                
            }
        }

        /// <summary>
        /// Disposes object resources.
        /// </summary>
        public void Dispose()
        {
            // Only detaches the four handlers; tracked groups stay in the dictionary and no events
            // are raised.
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

        /// <summary>
        /// Computes the group key. When ProductId is null or empty, or ends in neither 069A nor
        /// 069B, the port ID is returned unchanged. For those two suffixes the text from the last
        /// '&amp;' onward is dropped, so a PortId of "A&amp;B&amp;C" becomes "A&amp;B" and
        /// connections with "A&amp;B&amp;C" and "A&amp;B&amp;D" land in the same group.
        /// </summary>
        private static string GetPortId(FuseConnectionInternal connection)
        {
            var portId = connection.PortId;
            if (string.IsNullOrEmpty(connection.ProductId))
            {
                return portId;
            }

            if (connection.ProductId.EndsWith("069A", StringComparison.Ordinal) || connection.ProductId.EndsWith("069B", StringComparison.Ordinal))
            {
                int lastIndex = portId.LastIndexOf('&');
                return portId.Remove(lastIndex);
            }

            return portId;
        }

        /// <summary>
        /// PreFilterConnection returning true means the connection is filtered out, so the result
        /// is negated.
        /// </summary>
        private bool IsEligibleConnection(FuseConnectionInternal connection)
        {
            return !this.connectivityFilter.PreFilterConnection(connection);
        }

        /// <summary>
        /// Builds a new group from its first member. The key from GetPortId serves as both
        /// ConnectionId and PortId, so the dictionary key and the group's ConnectionId agree.
        /// </summary>
        private MaukkaConnectionInternal CreateMaukkaConnectionInternal(FuseConnectionInternal connection)
        {
            var portId = GetPortId(connection);         
            return new MaukkaConnectionInternal()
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
        /// Adds the member unless one with the same ConnectionId, compared ignoring case, is
        /// already in the group. In that case it returns false, so a repeated updated event doesn't
        /// list a connection twice.
        /// </summary>
        private bool TryAddConnectionInternal(MaukkaConnectionInternal internalConnection, FuseConnectionInternal connection)
        {
            if (internalConnection.FuseConnectionInternalList.Exists(c => string.Equals(c.ConnectionId, connection.ConnectionId, StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }

            internalConnection.FuseConnectionInternalList.Add(connection);
            return true;
        }
        
        /// <summary>
        /// Copies only ConnectionName onto the stored member, which changes the group's joined
        /// ConnectionName, then raises ConnectionParametersUpdated with the group. Connections not
        /// in any group are ignored.
        /// </summary>
        private void HandleConnectionParametersUpdated(object sender, FuseConnectionInternalEventArgs e)
        {
            MaukkaConnectionInternal internalConnection;
            FuseConnectionInternal currentConnection;
            if (!this.TryGetConnections(e.Connection, out internalConnection, out currentConnection))
            {
                return;
            }

            currentConnection.ConnectionName = e.Connection.ConnectionName;
            this.RaiseEvent(this.ConnectionParametersUpdated, new ConnectionEventArgs(internalConnection));
        }

        /// <summary>
        /// Eligible connections are added or regrouped. A tracked connection that the filter now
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
                if (this.ContainsConnection(e.Connection))
                {
                    this.RemoveConnection(e.Connection);
                }
            }
        }

        /// <summary>
        /// Connections not found in any group are skipped, so removal events for filtered-out
        /// devices raise nothing.
        /// </summary>
        private void HandleConnectionRemoved(object sender, FuseConnectionInternalEventArgs e)
        {
            if (this.ContainsConnection(e.Connection))
            {
                this.RemoveConnection(e.Connection);
            }
        }

        private bool ContainsConnection(FuseConnectionInternal connection)
        {
            MaukkaConnectionInternal match;
            FuseConnectionInternal fuseConnectionInternal;
            return this.TryGetConnections(connection, out match, out fuseConnectionInternal);
        }

        /// <summary>
        /// Looks up a member by ConnectionId, ignoring case, across the lists of every group, and
        /// returns both the member and its group. SingleOrDefault allows that ConnectionId in at
        /// most one group list; a second match throws InvalidOperationException.
        /// </summary>
        private bool TryGetConnections(FuseConnectionInternal reference, out MaukkaConnectionInternal internalConnection, out FuseConnectionInternal connection)
        {
            var matchingConnection = (from ci in this.internalConnections.Select(p => p.Value)
                         from fc in ci.FuseConnectionInternalList
                         select new { ConnectionId = fc.ConnectionId, InternalConnection = ci, Connection = fc }).SingleOrDefault(c => string.Equals(c.ConnectionId, reference.ConnectionId, System.StringComparison.OrdinalIgnoreCase));

            if (matchingConnection == null)
            {
                internalConnection = null;
                connection = null;
                return false;
            }

            internalConnection = matchingConnection.InternalConnection;
            connection = matchingConnection.Connection;
            return true;
        }

        /// <summary>
        /// When the removed member was the last one, the group's product fields are cleared and
        /// ConnectionUpdated is raised with that cleared state. Only then is the group dropped from
        /// the dictionary and ConnectionRemoved raised, so subscribers see the update before the
        /// removal. Otherwise the group keeps its product fields.
        /// </summary>
        private void RemoveConnection(FuseConnectionInternal reference)
        {   
            MaukkaConnectionInternal internalConnection;
            FuseConnectionInternal connection;
            if (!this.TryGetConnections(reference, out internalConnection, out connection))
            {
                return;
            }

            internalConnection.FuseConnectionInternalList.Remove(connection);
            if (internalConnection.FuseConnectionInternalList.Count == 0)
            {
                // Last reported 'primary interface (ConnectionId)' removed; emit operations
                internalConnection.ProductConnected = false;
                internalConnection.ProductIdentified = false;
                internalConnection.ProductType = string.Empty;
                internalConnection.ProductName = string.Empty;
                internalConnection.ProductId = string.Empty;

                this.RaiseEvent(this.ConnectionUpdated, new ConnectionEventArgs(internalConnection));
                this.internalConnections.Remove(internalConnection.ConnectionId);
                this.RaiseEvent(this.ConnectionRemoved, new ConnectionEventArgs(internalConnection));
            }
            else
            {
                // Connection list updated, but primary interface still active; emit update
                this.RaiseEvent(this.ConnectionUpdated, new ConnectionEventArgs(internalConnection));
            }
        }

        /// <summary>
        /// Recomputes the connection's group key first. If the connection already sits in a group
        /// under a different key, it is removed from that group, which may raise ConnectionUpdated
        /// and ConnectionRemoved for the old group. It then either creates a new group and raises
        /// ConnectionAdded, or updates the group already stored under the key.
        /// </summary>
        private void AddOrUpdateConnection(FuseConnectionInternal connection)
        {
            var portId = GetPortId(connection);
            MaukkaConnectionInternal previousConnection;
            FuseConnectionInternal previousFuseConnection;
            if (this.TryGetConnections(connection, out previousConnection, out previousFuseConnection) && !string.Equals(previousConnection.ConnectionId, portId, StringComparison.OrdinalIgnoreCase))
            {
                this.RemoveConnection(connection);
            }

            MaukkaConnectionInternal internalConnection;
            if (!this.internalConnections.TryGetValue(portId, out internalConnection))
            {
                var newConnection = this.CreateMaukkaConnectionInternal(connection);
                this.internalConnections.Add(newConnection.ConnectionId, newConnection);

                this.RaiseEvent(this.ConnectionAdded, new ConnectionEventArgs(newConnection));
            }
            else
            {
                // For an existing group, product fields and Information are taken from the latest
                // connection, overwriting values set from other members, while MediaType, PortId
                // and ConnectionId keep their creation values. ConnectionUpdated is raised whether
                // or not the member was newly added.
                internalConnection.ProductType = connection.ProductType;
                internalConnection.ProductId = connection.ProductId;
                internalConnection.ProductName = connection.ProductName;
                internalConnection.ProductConnected = connection.ProductConnected;
                internalConnection.ProductIdentified = connection.ProductIdentified;
                internalConnection.Information = connection.Information;
                this.TryAddConnectionInternal(internalConnection, connection);
                this.RaiseEvent(this.ConnectionUpdated, new ConnectionEventArgs(internalConnection));
            }
        }

        /// <summary>
        /// The delegate arrives as an argument, so the null check and the call use the same
        /// snapshot even if a handler is detached in between. With no subscribers nothing is
        /// raised.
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
