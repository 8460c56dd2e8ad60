namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    using System;

    /// <summary>
    /// Connected device event args.
    /// </summary>
    internal class DeviceConnectedEventArgs : EventArgs {

        private ConnectedDevice connectedDevice;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceConnectedEventArgs"/> class.
        /// </summary>
        /// <param name="connectedDevice">The connected device.</param>
        public DeviceConnectedEventArgs(ConnectedDevice connectedDevice) {
            if (connectedDevice == null) {
                throw new ArgumentNullException("connectedDevice");
            }

            this.connectedDevice = connectedDevice;
        }

        /// <summary>
        /// Gets the connected device.
        /// </summary>
        public ConnectedDevice ConnectedDevice {
            get {
                return this.connectedDevice;
            }
        }
    }
}
