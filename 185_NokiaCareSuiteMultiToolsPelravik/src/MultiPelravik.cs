using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.FuseConnectionManager;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Connectivity.FuseAdaptation;
using CreatePelravikConnectionDelegate = System.Func<FuseLib.DtlConnection, Nokia.Pelravik.Connectivity.FuseAdaptation.IPelravikFuseConnection>;
using OperatingModeConverter = Nokia.WindowsPhone8.Definitions.OperatingMode.WindowsPhone8ProductOperatingModeConverter;
using WindowsPhone8ProductOperatingMode = Nokia.WindowsPhone8.Definitions.OperatingMode.WindowsPhone8ProductOperatingMode;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    internal delegate Task StartTask(Action<object> action, object state);

    /// <summary>
    /// Implementation of the IMultiPelravik interface for Fuse.
    /// 
    /// Returns a Pelravik connection for the Fuse connection of a phone that is in the requested
    /// operating mode. Connection instances are created when the connection manager attaches
    /// this client and released when it detaches it.
    /// </summary>
    public class MultiPelravik : IMultiPelravik, IFuseConnectionClient
    {
        private readonly IFuseConnectionManager connectionManager;
        private readonly CreatePelravikConnectionDelegate createConnection;
        private readonly object connectionLock;
        private readonly Dictionary<string, DtlConnection> dtlConnections;
        private readonly Dictionary<string, IPelravikFuseConnection> pelravikConnections;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionManager">The Fuse connection manager to attach to.</param>
        public MultiPelravik(IFuseConnectionManager connectionManager)
            : this(connectionManager, PelravikFuseConnection.CreateInstance)
        {
        }

        /// <summary>
        /// Lets a caller supply the factory for Pelravik connections in place of
        /// PelravikFuseConnection.CreateInstance.
        /// </summary>
        internal MultiPelravik(IFuseConnectionManager connectionManager, CreatePelravikConnectionDelegate createConnection)
        {
            this.connectionManager = connectionManager;
            this.createConnection = createConnection;
            this.connectionLock = new object();
            // Both maps compare connection IDs ignoring case, so IDs differing only in letter case
            // name the same connection.
            this.dtlConnections = new Dictionary<string, DtlConnection>(16, StringComparer.OrdinalIgnoreCase);
            this.pelravikConnections = new Dictionary<string, IPelravikFuseConnection>(16, StringComparer.OrdinalIgnoreCase);
        }

        IPelravikConnection IMultiPelravik.GetNcsdConnection(Wp8ConnectionInternal connection)
        {
            string connectionId;
            IPelravikConnection pelravikConnection;

            // The lock spans lookup, attach and retrieval so the instance read back is the one
            // created for this call and not yet removed by a concurrent request on this object.
            lock (connectionLock)
            {
                connectionId = FindConnectionId(connection, WindowsPhone8ProductOperatingMode.Normal);

                if (connectionId == null)
                {
                    return null;
                }

                // register for the fuse events
                connectionManager.Attach(this, connectionId);

                // get the connection instance created on attach
                pelravikConnection = pelravikConnections[connectionId];
            }

            return pelravikConnection;
        }

        IPelravikConnection IMultiPelravik.GetUefiConnection(Wp8ConnectionInternal connection)
        {
            string connectionId;
            IPelravikConnection pelravikConnection;

            lock (connectionLock)
            {
                connectionId = FindConnectionId(connection, WindowsPhone8ProductOperatingMode.UEFI);

                if (connectionId == null)
                {
                    return null;
                }

                // register for the fuse events
                connectionManager.Attach(this, connectionId);

                // get the connection instance created on attach
                pelravikConnection = pelravikConnections[connectionId];
            }

            return pelravikConnection;
        }

        IPelravikConnection IMultiPelravik.GetConnection(string connectionId)
        {
            lock (connectionLock)
            {
                // register for the fuse events
                connectionManager.Attach(this, connectionId);

                // get the connection instance created on attach
                return pelravikConnections[connectionId];
            }
        }

        void IFuseConnectionClient.Attach(string connectionId, DtlConnection fuseConnection)
        {
            // Attaching an ID that already has an instance reuses it, so repeated Get calls for
            // the same connection share one Pelravik connection.
            if (!pelravikConnections.ContainsKey(connectionId))
            {
                var pelravikConnection = createConnection(fuseConnection);

                // create a pelravik connection
                pelravikConnection.SetFuseLoader(connectionManager.FuseLoader);
                // The instance is stored only after SetFuseLoader and Initialize succeed; if
                // either throws, nothing is stored and the caller's lookup fails.
                pelravikConnection.Initialize();

                // add it to our list so that clients can retrieve it later
                pelravikConnections[connectionId] = pelravikConnection;
            }
        }

        void IFuseConnectionClient.Detach(string connectionId)
        {
            // Detach for an unknown ID is ignored, and Release runs before removal so the instance
            // is never dropped without being released.
            if (pelravikConnections.ContainsKey(connectionId))
            {
                pelravikConnections[connectionId].Release();
                pelravikConnections.Remove(connectionId);
            }
        }

        private static string FindConnectionId(Wp8ConnectionInternal connectionInternal, WindowsPhone8ProductOperatingMode mode)
        {
            // Picks the first listed Fuse connection whose product ID maps to the requested mode;
            // if none matches, there is no connection ID.
            var fuseConnection = connectionInternal.FuseConnectionInternalList.Find(c => OperatingModeConverter.MapProductIdentificationPidToMode(c.ProductId) == mode);
            return fuseConnection != null ? fuseConnection.ConnectionId : null;
        }
    }
}
