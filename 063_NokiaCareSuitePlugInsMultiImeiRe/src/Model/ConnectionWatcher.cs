namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    using System;

    using System.Collections.Generic;

    using System.Threading;

    /// <summary>

    /// The connection watcher abstract class

    /// </summary>
    internal abstract class ConnectionWatcher {
        /// <summary>
        /// The device connected event handler
        /// </summary>
        private EventHandler<DeviceConnectedEventArgs> deviceConnected;

        /// <summary>
        /// The device disconnected event handler
        /// </summary>
        private EventHandler<DeviceDisconnectedEventArgs> deviceDisconnected;

        /// <summary>
        /// The connecetedDevicesCollected event handler
        /// </summary>
        private EventHandler<ConnectedDevicesCollectedEventArgs> connecetedDevicesCollected;

        /// <summary>
        /// Event triggered when a new device is connected
        /// </summary>
        public event EventHandler<DeviceConnectedEventArgs> DeviceConnected {
            add {
                EventHandler<DeviceConnectedEventArgs> handler = this.deviceConnected;
                EventHandler<DeviceConnectedEventArgs> expected;
                do {
                    expected = handler;
                    EventHandler<DeviceConnectedEventArgs> updated = (EventHandler<DeviceConnectedEventArgs>)Delegate.Combine(expected, value);
                    handler = Interlocked.CompareExchange<EventHandler<DeviceConnectedEventArgs>>(ref this.deviceConnected, updated, expected);
                } while (handler != expected);
            }
            
            remove {
                EventHandler<DeviceConnectedEventArgs> handler = this.deviceConnected;
                EventHandler<DeviceConnectedEventArgs> expected;
                do {
                    expected = handler;
                    EventHandler<DeviceConnectedEventArgs> updated = (EventHandler<DeviceConnectedEventArgs>)Delegate.Remove(expected, value);
                    handler = Interlocked.CompareExchange<EventHandler<DeviceConnectedEventArgs>>(ref this.deviceConnected, updated, expected);
                } while (handler != expected);
            }
        }

        /// <summary>
        /// Event triggered when a device is disconnected
        /// </summary>
        public event EventHandler<DeviceDisconnectedEventArgs> DeviceDisconnected {
            add {
                EventHandler<DeviceDisconnectedEventArgs> handler = this.deviceDisconnected;
                EventHandler<DeviceDisconnectedEventArgs> expected;
                do {
                    expected = handler;
                    EventHandler<DeviceDisconnectedEventArgs> updated = (EventHandler<DeviceDisconnectedEventArgs>)Delegate.Combine(expected, value);
                    handler = Interlocked.CompareExchange<EventHandler<DeviceDisconnectedEventArgs>>(ref this.deviceDisconnected, updated, expected);
                } while (handler != expected);
            }
            
            remove {
                EventHandler<DeviceDisconnectedEventArgs> handler = this.deviceDisconnected;
                EventHandler<DeviceDisconnectedEventArgs> expected;
                do {
                    expected = handler;
                    EventHandler<DeviceDisconnectedEventArgs> updated = (EventHandler<DeviceDisconnectedEventArgs>)Delegate.Remove(expected, value);
                    handler = Interlocked.CompareExchange<EventHandler<DeviceDisconnectedEventArgs>>(ref this.deviceDisconnected, updated, expected);
                } while (handler != expected);
            }
        }

        /// <summary>
        /// Event triggeres when connected devices are collected.
        /// </summary>
        public event EventHandler<ConnectedDevicesCollectedEventArgs> ConnecetedDevicesCollected {
            add {
                EventHandler<ConnectedDevicesCollectedEventArgs> handler = this.connecetedDevicesCollected;
                EventHandler<ConnectedDevicesCollectedEventArgs> expected;
                do {
                    expected = handler;
                    EventHandler<ConnectedDevicesCollectedEventArgs> updated = (EventHandler<ConnectedDevicesCollectedEventArgs>)Delegate.Combine(expected, value);
                    handler = Interlocked.CompareExchange<EventHandler<ConnectedDevicesCollectedEventArgs>>(ref this.connecetedDevicesCollected, updated, expected);
                } while (handler != expected);
            }
            
            remove {
                EventHandler<ConnectedDevicesCollectedEventArgs> handler = this.connecetedDevicesCollected;
                EventHandler<ConnectedDevicesCollectedEventArgs> expected;
                do {
                    expected = handler;
                    EventHandler<ConnectedDevicesCollectedEventArgs> updated = (EventHandler<ConnectedDevicesCollectedEventArgs>)Delegate.Remove(expected, value);
                    handler = Interlocked.CompareExchange<EventHandler<ConnectedDevicesCollectedEventArgs>>(ref this.connecetedDevicesCollected, updated, expected);
                } while (handler != expected);
            }
        }

        /// <summary>Gets the cable name mapping manager which is a singleton.</summary>
        internal CableNameMappingManager CableNameMappingManager {
            get {
                return cableNameMappingManager;
            }
        }

        /// <summary>
        /// Starts device connection watching.
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// Stops device connection watching.
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// Collects the connected devices
        /// </summary>
        /// <returns>The collection of connected devices</returns>
        public abstract ICollection<ConnectedDevice> CollectConnectedDevices();

        /// <summary>
        /// Invokes the device disconnected event.
        /// </summary>
        /// <param name="e">The event args.</param>
        protected virtual void OnDeviceDisconnectedRaised(DeviceDisconnectedEventArgs e) {
            EventHandler<DeviceDisconnectedEventArgs> handler = this.deviceDisconnected;
            if (handler != null) {
                handler(this, e);
            }
        }

        /// <summary>
        /// Invokes the device connected event.
        /// </summary>
        /// <param name="e">The event args.</param>
        protected virtual void OnDeviceConnectedRaised(DeviceConnectedEventArgs e) {
            EventHandler<DeviceConnectedEventArgs> handler = this.deviceConnected;
            if (handler != null) {
                handler(this, e);
            }
        }

        /// <summary>
        /// Invokes the connected Devices collected event.
        /// </summary>
        /// <param name="e">The event args.</param>
        protected virtual void OnConnectedDevicesCollectedRaised(ConnectedDevicesCollectedEventArgs e) {
            EventHandler<ConnectedDevicesCollectedEventArgs> handler = this.connecetedDevicesCollected;
            if (handler != null) {
                handler(this, e);
            }
        }

        /// <summary>
        /// Starts a task that collects the connected devices.
        /// It should avoid slowing down the UI thread.
        /// </summary>
        public void CollectConnectedDevicesAsync() {
            ThreadPool.QueueUserWorkItem(
                    delegate(object o) {
                        var devices = CollectConnectedDevices();
                        OnConnectedDevicesCollectedRaised(new ConnectedDevicesCollectedEventArgs(devices));
                    });
        }

        /// <summary>
        /// Returns the cable name which has been mapped to the given IMEI.
        /// </summary>
        /// <param name="imei">The IMEI.</param>
        /// <returns>The name of the cable</returns>
        protected CableNameMapping GetCableName(string imei) {
            return this.CableNameMappingManager.GetCableName(imei);
        }

        /// <summary>
        /// Returns the identification status of the IMEI.
        /// </summary>
        /// <param name="imei">The IMEI number</param>
        /// <returns>The identification status.</returns>
        protected ConnectedDeviceStatus GetIdentificationStatus(string imei) {
            if (!ImeiValidator.Validate(imei)) {
                return ConnectedDeviceStatus.Corrupted;
            }

            return ConnectedDeviceStatus.Identified;
        }

        /// <summary>
        /// The CableNameMappingManager instance.
        /// </summary>
        private static CableNameMappingManager cableNameMappingManager = new CableNameMappingManager();
    }
}
