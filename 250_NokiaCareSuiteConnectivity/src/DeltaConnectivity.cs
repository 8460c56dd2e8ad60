/*
 * Groups FUSE connections into delta connections keyed by port id and republishes their changes as
 * IConnectivity events. Once imports are satisfied, it seeds itself from the FUSE layer's current
 * connections. It then follows that layer's add, update, remove and parameter events, passing each
 * connection through the injected filter. Children whose PortId is equal, ignoring case, share one
 * DeltaConnectionInternal in internalConnections, and a delta is dropped when its last child
 * leaves. Children are found again by ConnectionId, also ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;

namespace Nokia.CareSuite.Connectivity
{
    [Export(typeof(IConnectivity))]
    public sealed class DeltaConnectivity : IConnectivity, IDisposable, IPartImportsSatisfiedNotification
    {
        private readonly IFuseConnectivity fuseConnectivity;
        private readonly IDeltaConnectivityFilter connectivityFilter;
        /// <summary>
        /// The key is the port id from GetPortId, which is also stored as the delta's ConnectionId.
        /// OrdinalIgnoreCase makes keys that differ only in letter case, such as "COM3" and "com3",
        /// land in one entry.
        /// </summary>
        private readonly Dictionary<string, DeltaConnectionInternal> internalConnections =
            new Dictionary<string, DeltaConnectionInternal>(StringComparer.OrdinalIgnoreCase);

        #region Constructor(s)...

        /// <summary>
        /// MEF builds the part through this constructor. Both imports are required: a null one
        /// throws ArgumentNullException before any field is set.
        /// </summary>
        [ImportingConstructor]
        public DeltaConnectivity(
            IFuseConnectivity fuseConnectivity,
            IDeltaConnectivityFilter connectivityFilter)
        {
            if (fuseConnectivity == null)
                throw new ArgumentNullException("fuseConnectivity");
            if (connectivityFilter == null)
                throw new ArgumentNullException("connectivityFilter");

            this.fuseConnectivity = fuseConnectivity;
            this.connectivityFilter = connectivityFilter;
        }

        #endregion

        #region Public Event Handler(s)...

        /// <summary>
        /// Occurs when connection is added.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionAdded;

        /// <summary>
        /// Occurs when connection is removed.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionRemoved;

        /// <summary>
        /// Occurs when connection parameters are updated.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionParametersUpdated;

        /// <summary>
        /// Occurs when connection is updated.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionUpdated;

        #endregion

        #region Public Method(s)...

        /// <summary>
        /// Seeds internalConnections from the FUSE layer's current connections first, so handlers
        /// already attached see ConnectionAdded or ConnectionUpdated for them. It then subscribes.
        /// Both FUSE add and update events share one handler because AddOrUpdateConnection decides
        /// by port id. Each call subscribes again, and Dispose removes one subscription per event.
        /// </summary>
        public void Initialize()
        {
            foreach (var connection in fuseConnectivity.GetConnections())
            {
                if (IsEligibleConnection(connection))
                {
                    AddOrUpdateConnection(connection);
                }
            }

            fuseConnectivity.ConnectionUpdated +=
                HandleConnectionAddedOrUpdated;
            fuseConnectivity.ConnectionAdded +=
                HandleConnectionAddedOrUpdated;
            fuseConnectivity.ConnectionRemoved +=
                HandleConnectionRemoved;
            fuseConnectivity.ConnectionParametersUpdated +=
                HandleConnectionParametersUpdated;
        }

        /// <summary>
        /// Returns a new collection of the current deltas. Deltas added or removed later do not
        /// change it, but its items are the live instances that later events mutate.
        /// </summary>
        public Collection<IConnection> GetAllConnections()
        {
            return new Collection<IConnection>(
                internalConnections.Values.Cast<IConnection>().ToList());
        }

        /// <summary>
        /// Only DeltaConnectionInternal instances are handled; any other IConnection, or null,
        /// returns without action. The refresh goes to the first child only, and a delta with no
        /// children does nothing.
        /// </summary>
        public void RefreshConnection(IConnection connection)
        {
            var deltaConnection = connection as DeltaConnectionInternal;
            if (deltaConnection == null)
            {
                return;
            }

            var firstChildConnection =
                deltaConnection.FuseConnectionInternalList.FirstOrDefault();
            if (firstChildConnection != null)
            {
                fuseConnectivity.RefreshConnection(firstChildConnection);
            }
        }

        #endregion

        #region IPartImportsSatisfiedNotification Implementation

        /// <summary>
        /// MEF calls this once imports are satisfied, so seeding and subscribing start without an
        /// explicit Initialize call.
        /// </summary>
        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            Initialize();
        }

        #endregion

        #region private method(s)...

        /// <summary>
        /// Returns the child's PortId whatever ProductId holds. The result serves as the dictionary
        /// key and as the delta's ConnectionId and PortId.
        /// </summary>
        private static string GetPortId(FuseConnectionInternal connection)
        {
            var portId = connection.PortId;

            if (string.IsNullOrEmpty(connection.ProductId))
            {
                return portId;
            }
            return portId;
        }

        /// <summary>
        /// Eligibility is the negation of PreFilterConnection. With DefaultDeltaConnectivityFilter,
        /// a connection is eligible only when its ProductId is non-empty and matches that filter's
        /// pattern.
        /// </summary>
        private bool IsEligibleConnection(FuseConnectionInternal connection)
        {
            return !connectivityFilter.PreFilterConnection(connection);
        }

        /// <summary>
        /// A new delta starts with this connection as its only child and copies product fields,
        /// Information and MediaType from it. Later updates in AddOrUpdateConnection refresh only
        /// the product fields.
        /// </summary>
        private DeltaConnectionInternal CreateDeltaConnectionInternal(
            FuseConnectionInternal connection)
        {
            var connectionId = GetPortId(connection);

            // `FuseConnectionInternalList = { connection }` is a collection initializer: it calls
            // Add on the list the DeltaConnectionInternal constructor created, so the private
            // setter is not involved.
            var deltaConnection = new DeltaConnectionInternal
            {
                ConnectionId = connectionId,
                FuseConnectionInternalList = { connection },
                Information = connection.Information,
                MediaType = connection.MediaType,
                PortId = connectionId,
                ProductConnected = connection.ProductConnected,
                ProductId = connection.ProductId,
                ProductIdentified = connection.ProductIdentified,
                ProductName = connection.ProductName,
                ProductType = connection.ProductType
            };

            return deltaConnection;
        }

        /// <summary>
        /// Adds the child unless one with the same ConnectionId, ignoring case, is already present.
        /// It returns false for such a duplicate, and AddOrUpdateConnection ignores the result.
        /// </summary>
        private bool TryAddConnectionInternal(
            DeltaConnectionInternal internalConnection,
            FuseConnectionInternal connection)
        {
            if (internalConnection.FuseConnectionInternalList.Exists(
                c => string.Equals(
                    c.ConnectionId,
                    connection.ConnectionId,
                    StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }
            internalConnection.FuseConnectionInternalList.Add(connection);
            return true;
        }

        /// <summary>
        /// Copies only ConnectionName, onto the stored child found by ConnectionId, which may be a
        /// different object from e.Connection. The delta's ConnectionName joins its children's
        /// names with spaces: children "USB" and "Modem" give "USB Modem". Untracked connections
        /// are ignored.
        /// </summary>
        private void HandleConnectionParametersUpdated(
            object sender, FuseConnectionInternalEventArgs e)
        {
            DeltaConnectionInternal deltaConnection;
            FuseConnectionInternal childConnection;

            if (!TryGetConnections(
                e.Connection, out deltaConnection, out childConnection))
            {
                return;
            }

            childConnection.ConnectionName = e.Connection.ConnectionName;

            RaiseEvent(
                ConnectionParametersUpdated,
                new ConnectionEventArgs(deltaConnection));
        }

        /// <summary>
        /// An update that makes a tracked connection ineligible removes it from its delta. An
        /// ineligible connection that is not tracked is ignored.
        /// </summary>
        private void HandleConnectionAddedOrUpdated(
            object sender, FuseConnectionInternalEventArgs e)
        {
            if (IsEligibleConnection(e.Connection))
            {
                AddOrUpdateConnection(e.Connection);
            }
            else if (ContainsConnection(e.Connection))
            {
                RemoveConnection(e.Connection);
            }
        }

        /// <summary>
        /// Removal events for connections that are not tracked are ignored.
        /// </summary>
        private void HandleConnectionRemoved(
            object sender, FuseConnectionInternalEventArgs e)
        {
            if (ContainsConnection(e.Connection))
            {
                RemoveConnection(e.Connection);
            }
        }

        private bool ContainsConnection(FuseConnectionInternal connection)
        {
            DeltaConnectionInternal deltaConnection;
            FuseConnectionInternal childConnection;
            return TryGetConnections(connection, out deltaConnection, out childConnection);
        }

        /// <summary>
        /// Searches every child of every delta for a ConnectionId equal to reference.ConnectionId,
        /// ignoring case. When none matches, both outputs are null and it returns false.
        /// SingleOrDefault throws InvalidOperationException if more than one child matches.
        /// </summary>
        private bool TryGetConnections(
            FuseConnectionInternal reference,
            out DeltaConnectionInternal internalConnection,
            out FuseConnectionInternal connection)
        {
            var result =
                (from cip in internalConnections.Select(p => p.Value)
                 from c in cip.FuseConnectionInternalList.Select(fc => new
                               {ConnectionId = fc.ConnectionId, InternalConnection = cip, Connection = fc})
                 where string.Equals(
                     c.ConnectionId, reference.ConnectionId, StringComparison.OrdinalIgnoreCase)
                 select new
                 {
                     Connection = c.Connection,
                     InternalConnection = c.InternalConnection
                 }).SingleOrDefault();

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

        /// <summary>
        /// When this leaves the delta empty, its product fields are cleared and ConnectionUpdated
        /// fires while it is still in internalConnections. Then it is removed and ConnectionRemoved
        /// fires, so handlers see the cleared state before the removal. Otherwise only
        /// ConnectionUpdated fires.
        /// </summary>
        private void RemoveConnection(FuseConnectionInternal reference)
        {
            DeltaConnectionInternal internalConnection;
            FuseConnectionInternal connection;

            if (!TryGetConnections(
                reference, out internalConnection, out connection))
            {
                return;
            }

            internalConnection.FuseConnectionInternalList.Remove(connection);

            if (internalConnection.FuseConnectionInternalList.Count == 0)
            {
                internalConnection.ProductConnected = false;
                internalConnection.ProductIdentified = false;
                internalConnection.ProductType = string.Empty;
                internalConnection.ProductName = string.Empty;
                internalConnection.ProductId = string.Empty;

                RaiseEvent(
                    ConnectionUpdated,
                    new ConnectionEventArgs(internalConnection));

                // Removing by ConnectionId works because CreateDeltaConnectionInternal sets it to
                // the same port id that served as the key.
                internalConnections.Remove(internalConnection.ConnectionId);

                RaiseEvent(
                    ConnectionRemoved,
                    new ConnectionEventArgs(internalConnection));
            }
            else
            {
                RaiseEvent(
                    ConnectionUpdated,
                    new ConnectionEventArgs(internalConnection));
            }
        }

        /// <summary>
        /// Looks the delta up by port id, and a null PortId makes TryGetValue throw
        /// ArgumentNullException. An unknown port creates a delta and raises ConnectionAdded. A
        /// known port takes its product fields from this child even if the child is already
        /// present, adds the child if it is new, and raises ConnectionUpdated either way.
        /// </summary>
        private void AddOrUpdateConnection(FuseConnectionInternal connection)
        {
            var connectionId = GetPortId(connection);

            DeltaConnectionInternal internalConnection;
            if (!internalConnections.TryGetValue(connectionId, out internalConnection))
            {
                var deltaConnection = CreateDeltaConnectionInternal(connection);
                internalConnections.Add(deltaConnection.ConnectionId, deltaConnection);

                RaiseEvent(
                    ConnectionAdded,
                    new ConnectionEventArgs(deltaConnection));
            }
            else
            {
                internalConnection.ProductType = connection.ProductType;
                internalConnection.ProductId = connection.ProductId;
                internalConnection.ProductName = connection.ProductName;
                internalConnection.ProductConnected = connection.ProductConnected;
                internalConnection.ProductIdentified = connection.ProductIdentified;

                TryAddConnectionInternal(internalConnection, connection);

                RaiseEvent(
                    ConnectionUpdated,
                    new ConnectionEventArgs(internalConnection));
            }
        }

        /// <summary>
        /// The handler is passed by value, so the null check and the call use the same delegate
        /// captured when RaiseEvent was invoked. Exceptions thrown by handlers reach the caller.
        /// </summary>
        private void RaiseEvent<T>(
            EventHandler<T> handler, T args) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }
        #endregion

        #region IDisposable interface Implementation

        /// <summary>
        /// Detaches the four FUSE handlers. internalConnections and this object's own event
        /// subscribers are left unchanged.
        /// </summary>
        public void Dispose()
        {
            fuseConnectivity.ConnectionUpdated -=
                HandleConnectionAddedOrUpdated;
            fuseConnectivity.ConnectionAdded -=
                HandleConnectionAddedOrUpdated;
            fuseConnectivity.ConnectionRemoved -=
                HandleConnectionRemoved;
            fuseConnectivity.ConnectionParametersUpdated -=
                HandleConnectionParametersUpdated;
        }

        #endregion
    }
}
