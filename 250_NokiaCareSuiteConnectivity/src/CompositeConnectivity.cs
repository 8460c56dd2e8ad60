/*
 * Groups the adapter's fuse connections into composite connections keyed by a port id, and keeps
 * that grouping in step with the adapter's events. Initialize runs when the composition container
 * has set both imports. It loads the current eligible connections and then subscribes to the four
 * adapter events; Dispose unsubscribes them. Add and update events go through
 * AddOrUpdateConnection and removals through RemoveConnection, and both use TryGetConnections to
 * find which composite holds a given fuse connection. The dictionary of composites is the shared
 * state, and each change raises its event directly from within the handling call.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Linq;

    /// <summary>
    /// Selects FuseConnectionInternals ([C].[V].[P]) based on regex filters and coupling them together
    /// C = Fuse connection adapter, V = usb vid, P = usb pid. ie: Microsoft RNDIS, Nokia RNDIS, Nokia NCCD.
    /// </summary>
    [Export(typeof(IConnectivity))]
    public sealed class CompositeConnectivity : IConnectivity, IDisposable, IPartImportsSatisfiedNotification
    {
        private readonly IFuseConnectivity fuseConnectivity;
        /// <summary>
        /// Composites keyed by their ConnectionId, which is the port id from GetPortId; the
        /// comparer is ordinal and ignores case, so "P&amp;1" and "p&amp;1" are one entry.
        /// </summary>
        private readonly Dictionary<string, CompositeConnectionInternal> internalConnections = new Dictionary<string, CompositeConnectionInternal>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Returns true from PreFilterConnection for connections to leave out; IsEligibleConnection
        /// inverts that answer.
        /// </summary>
        private readonly ICompositeConnectivityFilter connectivityFilter;

        [ImportingConstructor]
        public CompositeConnectivity(IFuseConnectivity fuseConnectivity, ICompositeConnectivityFilter connectivityFilter)
        {
            // Both dependencies are required, so a null one fails at construction rather than at
            // first use.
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
        /// Raised when a new connection is created.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionAdded;

        /// <summary>
        /// Raised when a connection is removed.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionRemoved;

        /// <summary>
        /// Raised when the connection parameters are updated.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionParametersUpdated;

        /// <summary>
        /// Raised when a connection is created, removed or updated.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionUpdated;

        public void Initialize()
        {
            // Existing connections are loaded before the handlers are attached, so the dictionary
            // is filled and ConnectionAdded is raised for each one before any adapter event is
            // handled.
            foreach (var connection in fuseConnectivity.GetConnections().Where(IsEligibleConnection))
            {
                AddOrUpdateConnection(connection);
            }

            // Added and updated share one handler, because both either add or regroup an eligible
            // connection or drop one that is no longer eligible.
            fuseConnectivity.ConnectionUpdated += HandleConnectionAddedOrUpdated;
            fuseConnectivity.ConnectionAdded += HandleConnectionAddedOrUpdated;
            fuseConnectivity.ConnectionRemoved += HandleConnectionRemoved;
            fuseConnectivity.ConnectionParametersUpdated += HandleConnectionParametersUpdated;
        }

        public Collection<IConnection> GetAllConnections()
        {
            // Copies the current values into a new list, so later adds and removes do not change
            // the returned collection; the composite objects themselves are shared.
            return new Collection<IConnection>(internalConnections.Values.Cast<IConnection>().ToList());
        }

        public void RefreshConnection(IConnection connection)
        {
            // Any other IConnection type is ignored without error.
            var compositeConnectionInternal = connection as CompositeConnectionInternal;
            if (compositeConnectionInternal == null)
            {
                return;
            }

            // Only the first member fuse connection is refreshed; a composite with an empty list
            // does nothing.
            var fuseConnectionInternal = compositeConnectionInternal.FuseConnectionInternalList.FirstOrDefault();
            if (fuseConnectionInternal != null)
            {
                fuseConnectivity.RefreshConnection(fuseConnectionInternal);
            }
        }

        public void Dispose()
        {
            // Detaches the same handlers that Initialize attached; the dictionary and its
            // composites are left as they are.
            fuseConnectivity.ConnectionUpdated -= HandleConnectionAddedOrUpdated;
            fuseConnectivity.ConnectionAdded -= HandleConnectionAddedOrUpdated;
            fuseConnectivity.ConnectionRemoved -= HandleConnectionRemoved;
            fuseConnectivity.ConnectionParametersUpdated -= HandleConnectionParametersUpdated;
        }

        void System.ComponentModel.Composition.IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            // Lets the composition container start tracking as soon as both imports are set.
            Initialize();
        }

        private static string GetPortId(FuseConnectionInternal connection)
        {
            string portId = connection.PortId;
            // Without a product id, the port id is used unchanged.
            if (string.IsNullOrEmpty(connection.ProductId))
            {
                return portId;
            }

            const string Wp8ProductId = "067C";
            const string bluWp8ProductId = "067B";
            // For these two product ids (matched as suffixes, ignoring case), everything from the
            // last '&' on is cut off. Interfaces that differ only in their last port id segment
            // then share one key: "P&1&2" and "P&1&3" both become "P&1". Here the port id is
            // expected to contain '&'.
            if (connection.ProductId.EndsWith(Wp8ProductId, StringComparison.OrdinalIgnoreCase) ||
                connection.ProductId.EndsWith(bluWp8ProductId, StringComparison.OrdinalIgnoreCase))
            {
                int cdromPortIdSuffixIndex = portId.LastIndexOf('&');
                return portId.Remove(cdromPortIdSuffixIndex);
            }

            return portId;
        }

        private bool IsEligibleConnection(FuseConnectionInternal connection)
        {
            // A connection is eligible when the filter does not pre-filter it; with
            // DefaultCompositeConnectivityFilter, that means a product id that contains one of its
            // three patterns.
            return !connectivityFilter.PreFilterConnection(connection);
        }

        private CompositeConnectionInternal CreateCompositeConnectionInternal(FuseConnectionInternal connection)
        {
            // ConnectionId and PortId both hold the trimmed port id, which must equal the
            // dictionary key; the product fields are copied from this first member.
            var portId = GetPortId(connection);
            return new CompositeConnectionInternal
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

        private bool TryAddConnectionInternal(CompositeConnectionInternal internalConnection, FuseConnectionInternal connection)
        {
            // Members are unique by ConnectionId, ignoring case; a repeat is not added, and the
            // instance already stored is kept.
            if (internalConnection.FuseConnectionInternalList.Exists(c => string.Equals(c.ConnectionId, connection.ConnectionId, StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }

            internalConnection.FuseConnectionInternalList.Add(connection);
            return true;
        }

        private void HandleConnectionParametersUpdated(object sender, FuseConnectionInternalEventArgs e)
        {
            CompositeConnectionInternal internalConnection;
            FuseConnectionInternal connection;
            // Parameter updates for connections that are not tracked are dropped.
            if (!TryGetConnections(e.Connection, out internalConnection, out connection))
            {
                return;
            }

            // Only the connection name is copied onto the stored member; the event carries the
            // composite, not the member.
            connection.ConnectionName = e.Connection.ConnectionName;
            RaiseEvent(ConnectionParametersUpdated, new ConnectionEventArgs(internalConnection));
        }

        private void HandleConnectionAddedOrUpdated(object sender, FuseConnectionInternalEventArgs e)
        {
            // Eligibility is checked again on every add or update. A tracked connection that no
            // longer passes the filter is removed, and an untracked ineligible one is ignored.
            if (IsEligibleConnection(e.Connection))
            {
                AddOrUpdateConnection(e.Connection);
            }
            else if (ContainsConnection(e.Connection))
            {
                RemoveConnection(e.Connection);
            }
        }

        private void HandleConnectionRemoved(object sender, FuseConnectionInternalEventArgs e)
        {
            // Removal events for untracked connections, such as ones the filter excluded, are
            // ignored.
            if (ContainsConnection(e.Connection))
            {
                RemoveConnection(e.Connection);
            }
        }

        private bool ContainsConnection(FuseConnectionInternal connection)
        {
            CompositeConnectionInternal internalConnection;
            FuseConnectionInternal fuseConnection;
            return TryGetConnections(connection, out internalConnection, out fuseConnection);
        }

        private bool TryGetConnections(FuseConnectionInternal reference, out CompositeConnectionInternal internalConnection, out FuseConnectionInternal connection)
        {
            // Searches every member of every composite for a ConnectionId equal to the
            // reference's, ignoring case. SingleOrDefault throws InvalidOperationException if two
            // members match, so a fuse connection id must belong to at most one composite;
            // AddOrUpdateConnection keeps this rule by removing a connection before regrouping it.
            var selection = (from p in internalConnections.Select(p => p.Value)
                             from ci in p.FuseConnectionInternalList.Select(fc => new { ConnectionId = fc.ConnectionId, InternalConnection = p, Connection = fc })
                             where string.Equals(ci.ConnectionId, reference.ConnectionId, StringComparison.OrdinalIgnoreCase)
                             select ci)
                .SingleOrDefault();

            if (selection == null)
            {
                internalConnection = null;
                connection = null;
                return false;
            }

            internalConnection = selection.InternalConnection;
            connection = selection.Connection;
            return true;
        }

        private void RemoveConnection(FuseConnectionInternal reference)
        {
            CompositeConnectionInternal internalConnection;
            FuseConnectionInternal connection;
            if (!TryGetConnections(reference, out internalConnection, out connection))
            {
                return;
            }

            // Removes the stored member instance that was found, which may be a different object
            // from the reference passed in.
            internalConnection.FuseConnectionInternalList.Remove(connection);
            // When the last member leaves, the product fields are cleared and ConnectionUpdated is
            // raised first. Listeners thus see the disconnected state before the composite is
            // dropped and ConnectionRemoved follows.
            if (internalConnection.FuseConnectionInternalList.Count == 0)
            {
                internalConnection.ProductConnected = false;
                internalConnection.ProductIdentified = false;
                internalConnection.ProductType = string.Empty;
                internalConnection.ProductName = string.Empty;
                internalConnection.ProductId = string.Empty;
                RaiseEvent(ConnectionUpdated, new ConnectionEventArgs(internalConnection));

                internalConnections.Remove(internalConnection.ConnectionId);
                RaiseEvent(ConnectionRemoved, new ConnectionEventArgs(internalConnection));
            }
            else
            {
                // Otherwise the composite stays and keeps the product fields it last received.
                RaiseEvent(ConnectionUpdated, new ConnectionEventArgs(internalConnection));
            }
        }

        private void AddOrUpdateConnection(FuseConnectionInternal connection)
        {
            var portId = GetPortId(connection);
            CompositeConnectionInternal previousConnection;
            FuseConnectionInternal previousFuseConnection;
            // A connection already held under a different port id, for example after a product id
            // change alters how GetPortId trims it, is taken out of its old composite first. This
            // may raise ConnectionUpdated or ConnectionRemoved for that composite before the add
            // below.
            if (TryGetConnections(connection, out previousConnection, out previousFuseConnection) && !string.Equals(previousConnection.ConnectionId, portId, StringComparison.OrdinalIgnoreCase))
            {
                RemoveConnection(connection);
            }

            CompositeConnectionInternal internalConnection;
            // A miss on the new port id creates a composite and raises ConnectionAdded for it.
            if (!internalConnections.TryGetValue(portId, out internalConnection))
            {
                var newinternalConnection = CreateCompositeConnectionInternal(connection);
                internalConnections.Add(newinternalConnection.ConnectionId, newinternalConnection);
                RaiseEvent(ConnectionAdded, new ConnectionEventArgs(newinternalConnection));
            }
            else
            {
                // On a hit, this member overwrites the composite's product fields and Information,
                // so the member added or updated last decides them. ConnectionUpdated is raised
                // even when the member was already in the list.
                internalConnection.ProductType = connection.ProductType;
                internalConnection.ProductId = connection.ProductId;
                internalConnection.ProductName = connection.ProductName;
                internalConnection.ProductConnected = connection.ProductConnected;
                internalConnection.ProductIdentified = connection.ProductIdentified;
                internalConnection.Information = connection.Information;
                TryAddConnectionInternal(internalConnection, connection);
                RaiseEvent(ConnectionUpdated, new ConnectionEventArgs(internalConnection));
            }
        }

        private void RaiseEvent<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            // The event's current delegate is passed in as an argument, so a subscriber that
            // detaches during the raise cannot turn it into a null call.
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
