using System;
using System.Collections.Generic;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.FuseConnectionManager;
using Nokia.Pelravik;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Connectivity.FuseAdaptation;
using Nokia.WindowsPhone8.Definitions.OperatingMode;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    /// <summary />
    public class MultiPelravik : IMultiPelravik, IFuseConnectionClient
    {
        private readonly IFuseConnectionManager connectionManager;
        private readonly CreatePelravikConnectionDelegate createConnection;
        private readonly object connectionLock = new object();
        private readonly Dictionary<string, FuseLib.DtlConnection> dtlConnections;
        private readonly Dictionary<string, IPelravikFuseConnection> pelravikConnections;

        /// <summary />
        public MultiPelravik(IFuseConnectionManager connectionManager)
            : this(connectionManager, PelravikFuseConnection.CreateInstance)
        {
        }

        internal MultiPelravik(IFuseConnectionManager connectionManager, CreatePelravikConnectionDelegate createConnection)
        {
            this.connectionManager = connectionManager;
            this.createConnection = createConnection;
            this.dtlConnections = new Dictionary<string, FuseLib.DtlConnection>(16, StringComparer.OrdinalIgnoreCase);
            this.pelravikConnections = new Dictionary<string, IPelravikFuseConnection>(16, StringComparer.OrdinalIgnoreCase);
        }

        IPelravikConnection IMultiPelravik.GetNcsdConnection(Wp8ConnectionInternal connection)
        {
            IPelravikConnection result;
            lock (this.connectionLock)
            {
                var connectionId = FindConnectionId(connection, WindowsPhone8ProductOperatingMode.Normal);
                if (connectionId == null)
                {
                    return null;
                }

                this.connectionManager.Attach(this, connectionId);
                result = this.pelravikConnections[connectionId];
            }

            return result;
        }

        IPelravikConnection IMultiPelravik.GetUefiConnection(Wp8ConnectionInternal connection)
        {
            IPelravikConnection result;
            lock (this.connectionLock)
            {
                var connectionId = FindConnectionId(connection, WindowsPhone8ProductOperatingMode.UEFI);
                if (connectionId == null)
                {
                    return null;
                }

                this.connectionManager.Attach(this, connectionId);
                result = this.pelravikConnections[connectionId];
            }

            return result;
        }

        void IFuseConnectionClient.Attach(string connectionId, FuseLib.DtlConnection fuseConnection)
        {
            if (!this.pelravikConnections.ContainsKey(connectionId))
            {
                IPelravikFuseConnection pelravikFuseConnection = this.createConnection(fuseConnection);
                pelravikFuseConnection.SetFuseLoader(this.connectionManager.FuseLoader);
                pelravikFuseConnection.Initialize();
                this.pelravikConnections[connectionId] = pelravikFuseConnection;
            }
        }

        void IFuseConnectionClient.Detach(string connectionId)
        {
            if (this.pelravikConnections.ContainsKey(connectionId))
            {
                this.pelravikConnections[connectionId].Release();
                this.pelravikConnections.Remove(connectionId);
            }
        }

        private static string FindConnectionId(Wp8ConnectionInternal connectionInternal, WindowsPhone8ProductOperatingMode mode)
        {
            var fuseConnection = connectionInternal.FuseConnectionInternalList.Find(c => WindowsPhone8ProductOperatingModeConverter.MapProductIdentificationPidToMode(c.ProductId) == mode);
            return fuseConnection != null ? fuseConnection.ConnectionId : null;
        }
    }
}
