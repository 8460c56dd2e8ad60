/*
 * Watches the connection manager for Windows Phone connections: a Windows Phone 7 (Wezen) phone's
 * IMEI is read over its connection with the Wezen IMEI reader, a Windows Phone 8 (Pelravik)
 * phone's over its first Fuse connection with the Pelravik IMEI reader. Each phone whose IMEI is
 * read becomes a connected device on the connection's port; a removed connection disconnects the
 * device on its port. IMEIs are read on a worker thread, so that the connection events return at
 * once.
 */
namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.MultiTools.Pelravik;
    using Nokia.CareSuite.MultiTools.Primitives;
    using Nokia.CareSuite.MultiTools.Wezen;

    /// <summary>
    /// Watches Windows Phone connections and reads the IMEIs of their phones.
    /// </summary>
    internal sealed class WinPhoneConnectionWatcher : ConnectionWatcher {

        private readonly ConnectionManager connectionManager;

        private readonly IMultiWezenImeiReader multiWezenImeiReader;

        private readonly IMultiPelravikImeiReader multiPelravikImeiReader;

        /// <summary>
        /// Initializes a new instance of the <see cref="WinPhoneConnectionWatcher"/> class.
        /// </summary>
        internal WinPhoneConnectionWatcher(ConnectionManager connectionManager, IMultiWezenImeiReader multiWezenImeiReader, IMultiPelravikImeiReader multiPelravikImeiReader) {
            this.connectionManager = connectionManager;
            this.multiWezenImeiReader = multiWezenImeiReader;
            this.multiPelravikImeiReader = multiPelravikImeiReader;
        }

        /// <summary>
        /// Reads the IMEIs of the phones connected now.
        /// </summary>
        public override ICollection<ConnectedDevice> CollectConnectedDevices() {
            var connectedDevices = new List<ConnectedDevice>();
            foreach (var connection in this.connectionManager.GetAllConnections()) {
                var device = this.ReadDevice(connection);
                if (device != null) {
                    connectedDevices.Add(device);
                }
            }

            return connectedDevices;
        }

        /// <summary>
        /// Starts watching the connections.
        /// </summary>
        public override void Start() {
            this.connectionManager.ConnectionAdded += this.OnConnectionAdded;
            this.connectionManager.ConnectionRemoved += this.OnConnectionRemoved;
        }

        /// <summary>
        /// Stops watching the connections.
        /// </summary>
        public override void Stop() {
            this.connectionManager.ConnectionAdded -= this.OnConnectionAdded;
            this.connectionManager.ConnectionRemoved -= this.OnConnectionRemoved;
        }

        private void OnConnectionAdded(object sender, ConnectionEventArgs e) {
            ThreadPool.QueueUserWorkItem(state => {
                var device = this.ReadDevice(e.Connection);
                if (device != null) {
                    this.OnDeviceConnectedRaised(new DeviceConnectedEventArgs(device));
                }
            });
        }

        private void OnConnectionRemoved(object sender, ConnectionEventArgs e) {
            var portId = GetPortId(e.Connection);
            if (!string.IsNullOrEmpty(portId)) {
                this.OnDeviceDisconnectedRaised(new DeviceDisconnectedEventArgs(portId));
            }
        }

        /// <summary>
        /// Reads the IMEI of the connection's phone; null for a connection that is no Windows
        /// Phone, or whose phone gives no IMEI.
        /// </summary>
        private ConnectedDevice ReadDevice(IConnection connection) {
            IProductInfoReader reader = null;
            var wp7Connection = connection as Wp7ConnectionInternal;
            var wp8Connection = connection as Wp8ConnectionInternal;
            if (wp7Connection != null) {
                reader = this.multiWezenImeiReader.GetProductInfoReader(wp7Connection);
            } else if (wp8Connection != null && wp8Connection.FuseConnectionInternalList.Count > 0) {
                reader = this.multiPelravikImeiReader.GetProductInfoReader(wp8Connection.FuseConnectionInternalList[0]);
            }

            var portId = GetPortId(connection);
            var imei = reader == null ? null : reader.ReadImei();
            if (string.IsNullOrEmpty(imei) || string.IsNullOrEmpty(portId)) {
                Tracer<WinPhoneConnectionWatcher>.WriteInformation("No IMEI read on connection {0}.", connection.ConnectionId);
                return null;
            }

            this.CableNameMappingManager.SetPort(imei, portId);
            var cable = this.GetCableName(imei);
            return new ConnectedDevice(cable.CableName, imei, this.GetIdentificationStatus(imei), cable.PortId);
        }

        private static string GetPortId(IConnection connection) {
            var wp7Connection = connection as Wp7ConnectionInternal;
            if (wp7Connection != null) {
                return wp7Connection.PortId;
            }

            var wp8Connection = connection as Wp8ConnectionInternal;
            return wp8Connection == null ? null : wp8Connection.PortId;
        }
    }
}
