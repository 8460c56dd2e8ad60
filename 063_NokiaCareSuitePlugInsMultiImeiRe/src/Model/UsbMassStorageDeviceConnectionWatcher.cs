namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    using System;

    using System.Collections.Generic;

    using System.Management;

    using System.Windows.Forms;

    using Nokia.CareSuite.Diagnostics;

    using Nokia.CareSuite.PlugIns.MultiImeiReader.Forms;

    /// <summary>
    /// This <c>DeviceConnectionWatcher</c> watches for connecting and disconnecting usb devices.
    /// </summary>
    internal sealed class UsbMassStorageDeviceConnectionWatcher : ConnectionWatcher {

        /// <summary>
        /// The product vendor Id.
        /// </summary>
        private readonly string productVendor;

        /// <summary>
        /// Initializes a new instance of the <see cref="UsbMassStorageDeviceConnectionWatcher"/> class.
        /// </summary>
        internal UsbMassStorageDeviceConnectionWatcher(string productVendor) {
            try {
                this.productVendor = productVendor;
            } catch (ManagementException exception) {
                Tracer<UsbMassStorageDeviceConnectionWatcher>.WriteError(
                    "Failed initialization.", exception);
            }
        }

        /// <summary>
        /// The MultiImeiReaderView instance.
        /// </summary>
        public MultiImeiReaderView View {
            get;
            set;
        }

        /// <summary>
        /// Collects the connected MassStorage or Mobire devices.
        /// </summary>
        public override ICollection<ConnectedDevice> CollectConnectedDevices() {
            var connectedDevices = new List<ConnectedDevice>();
            var imeiList = UsbDevicesProvider.Instance.GetConnectedImeiList();
            foreach (var imei in imeiList) {
                var cable = GetCableName(imei);
                connectedDevices.Add(new ConnectedDevice(cable.CableName, imei, GetIdentificationStatus(imei), cable.PortId));
            }

            return connectedDevices;
        }

        /// <summary>
        /// Starts the device connection watcher without any filters for connected devices.
        /// </summary>
        public override void Start() {
            UsbDevicesProvider.Instance.PhoneConnected += OnMassStorageDeviceConnected;
            UsbDevicesProvider.Instance.PhoneDisconnected += OnMassStorageDeviceDisconnected;
            UsbDevicesProvider.Instance.DevicesChanged += OnDevicesChanged;
        }

        /// <summary>
        /// Stops the device connection watcher.
        /// </summary>
        public override void Stop() {
            UsbDevicesProvider.Instance.DevicesChanged -= OnDevicesChanged;
            UsbDevicesProvider.Instance.ResetDevices();

            UsbDevicesProvider.Instance.PhoneConnected -= OnMassStorageDeviceConnected;
            UsbDevicesProvider.Instance.PhoneDisconnected -= OnMassStorageDeviceDisconnected;
        }

        private void OnDevicesChanged(object sender, EventArgs e) {

            MethodInvoker del = delegate() {
                UsbDevicesProvider.Instance.HandleDevicesChanged();
            };

            View.InvokeIfNeeded(del);
        }

        private void MassStorageDeviceConnectedHandler(EventArgs<string> e) {
            string imei = e.Data;
            var cableName = GetCableName(imei);
            var connectedDevice = new ConnectedDevice(cableName.CableName, imei, GetIdentificationStatus(imei), cableName.PortId);

            OnDeviceConnectedRaised(new DeviceConnectedEventArgs(connectedDevice));
        }

        private void MassStorageDeviceDisconnectedHandler(EventArgs<string> e) {
            var cableName = GetCableName(e.Data);
            if (!string.IsNullOrEmpty(cableName.PortId)) {
                OnDeviceDisconnectedRaised(new DeviceDisconnectedEventArgs(cableName.PortId));
            }
        }

        /// <summary>
        /// Handles the UsbDevicesProvider's PhoneConnected event.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event argument object</param>
        private void OnMassStorageDeviceConnected(object sender, EventArgs<string> e) {
            if (View != null) {
                View.BeginInvokeIfNeeded(new MethodInvoker(() => MassStorageDeviceConnectedHandler(e)));
            }
        }

        /// <summary>
        /// Handles the UsbDevicesProvider's PhoneDisconnected event.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event argument object</param>
        private void OnMassStorageDeviceDisconnected(object sender, EventArgs<string> e) {
            if (View != null) {
                View.BeginInvokeIfNeeded(new MethodInvoker(() => MassStorageDeviceDisconnectedHandler(e)));
            }
        }

    }
}
