/*
 * Hands out ISI and AT connectivity objects for a product connection. Each request finds the
 * matching port's connection id, attaches itself to the connection manager under `connectionLock`,
 * then wraps the stored `DtlConnection` and initializes the result. The manager fills and empties
 * `sirrahConnections` through the `IFuseConnectionClient` callbacks. The lookup right after
 * `connectionManager.Attach` expects the key to be present by then; otherwise the dictionary
 * indexer throws `KeyNotFoundException`.
 */
using System;
using System.Collections.Generic;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.FuseConnectionManager;
using Nokia.Fuse;
using Nokia.Sirrah;
using Nokia.Sirrah.Connectivity.At;
using Nokia.Sirrah.Connectivity.Isi;
using Nokia.Sirrah.Flash;
using Nokia.Sirrah.Info;
using Nokia.Sirrah.Mode;
using FuseLib;

namespace Nokia.CareSuite.MultiTools.Sirrah
{
    public class MultiSirrah : IMultiSirrah, IFuseConnectionClient
    {
        private readonly object connectionLock = new object();
        private readonly IFuseConnectionManager connectionManager;
        private readonly SirrahComponentsFactory sirrahComponentsFactory;
        /// <summary>
        /// Keys are connection ids compared case-insensitively, so ids that differ only in letter
        /// case share one entry.
        /// </summary>
        private readonly Dictionary<string, DtlConnection> sirrahConnections;

        public MultiSirrah(IFuseConnectionManager connectionManager) : this(connectionManager, new SirrahComponentsFactory())
        {
        }

        internal MultiSirrah(IFuseConnectionManager connectionManager, SirrahComponentsFactory sirrahComponentsFactory)
        {
            this.sirrahComponentsFactory = sirrahComponentsFactory;
            this.connectionManager = connectionManager;
            sirrahConnections = new Dictionary<string, DtlConnection>(
                16, StringComparer.OrdinalIgnoreCase);
        }

        #region IMultiSirrah

        ISirrahIsiConnectivity IMultiSirrah.GetIsiConnection(MaukkaConnectionInternal connection)
        {
            lock(this.connectionLock)
            {
                // The ISI channel is the port whose `PortId` ends in "&0"; the AT channel uses
                // "&1".
                var connectionId = FindConnectionId(connection, "&0");
                connectionManager.Attach(this, connectionId);
                var isiConnection = sirrahComponentsFactory.CreateSirrahIsiConnectivity(Connection.From(sirrahConnections[connectionId]));
                ((IInitializable) isiConnection).Initialize();
                return isiConnection;
            }
        }

        ISirrahAtConnectivity IMultiSirrah.GetAtConnection(MaukkaConnectionInternal connection)
        {
            lock(this.connectionLock)
            {
                var connectionId = FindConnectionId(connection, "&1");
                connectionManager.Attach(this, connectionId);
                var atConnection = sirrahComponentsFactory.CreateSirrahAtConnectivity(Connection.From(sirrahConnections[connectionId]));
                ((IInitializable) atConnection).Initialize();
                return atConnection;
            }
        }

        #endregion

        #region IFuseConnectionClient

        void IFuseConnectionClient.Attach(string connectionId, DtlConnection fuseConnection)
        {
            // The first connection stored for an id is kept; a repeated `Attach` with the same id
            // leaves it unchanged.
            if (!sirrahConnections.ContainsKey(connectionId))
            {
                sirrahConnections[connectionId] = fuseConnection;
            }
        }

        void IFuseConnectionClient.Detach(string connectionId)
        {
            // Detaching an unknown id does nothing.
            if (sirrahConnections.ContainsKey(connectionId))
            {
                sirrahConnections.Remove(connectionId);
            }
        }

        #endregion

        private static string FindConnectionId(MaukkaConnectionInternal connectionInternal, string suffix)
        {
            // `Find` returns the first entry whose `PortId` has the suffix, or the element type's
            // default if none match.
            var fuseData = connectionInternal.FuseConnectionInternalList.Find(c => c.PortId.EndsWith(suffix));
            return fuseData.ConnectionId;
        }
    }
}
