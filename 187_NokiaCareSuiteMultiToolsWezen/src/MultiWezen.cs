/*
 * Hands out one Wezen connection per Fuse connection of a Windows Phone 7 product. The Wezen
 * connection is created when the Fuse connection manager attaches this client and released when
 * it detaches it.
 */
using System;
using System.Collections.Generic;
using FuseLib;
using Nokia.CareSuite.MultiTools.FuseConnectionManager;
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Connectivity.FuseAdaptation;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    /// <summary>
    /// Implementation of the IMultiWezen interface for Fuse.
    /// </summary>
    public sealed class MultiWezen : IMultiWezen, IFuseConnectionClient
    {
        private readonly IFuseConnectionManager connectionManager;
        private readonly CreateWezenConnectionDelegate createConnection;
        private readonly object connectionLock = new object();
        private readonly Dictionary<string, IWezenFuseConnection> wezenConnections;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionManager">The Fuse connection manager to attach to.</param>
        public MultiWezen(IFuseConnectionManager connectionManager)
            : this(connectionManager, WezenFuseConnection.CreateInstance)
        {
        }

        internal MultiWezen(IFuseConnectionManager connectionManager, CreateWezenConnectionDelegate createConnection)
        {
            this.connectionManager = connectionManager;
            this.createConnection = createConnection;
            this.wezenConnections = new Dictionary<string, IWezenFuseConnection>(16, StringComparer.OrdinalIgnoreCase);
        }

        IWezenConnection IMultiWezen.GetConnection(string connectionId)
        {
            lock (connectionLock)
            {
                // register for the fuse events
                connectionManager.Attach(this, connectionId);

                // get the connection instance created on attach
                return wezenConnections[connectionId];
            }
        }

        void IFuseConnectionClient.Attach(string connectionId, DtlConnection fuseConnection)
        {
            if (!wezenConnections.ContainsKey(connectionId))
            {
                var wezenConnection = createConnection(fuseConnection);
                wezenConnection.SetFuseLoader(connectionManager.FuseLoader);
                wezenConnection.Initialize();

                wezenConnections[connectionId] = wezenConnection;
            }
        }

        void IFuseConnectionClient.Detach(string connectionId)
        {
            if (wezenConnections.ContainsKey(connectionId))
            {
                wezenConnections[connectionId].Release();
                wezenConnections.Remove(connectionId);
            }
        }
    }
}
