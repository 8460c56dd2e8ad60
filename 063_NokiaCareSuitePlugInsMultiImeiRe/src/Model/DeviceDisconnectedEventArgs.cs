namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    using System;

    /// <summary>
    /// Disconnected device event args: the port that the device was connected to.
    /// </summary>
    internal class DeviceDisconnectedEventArgs : EventArgs {

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDisconnectedEventArgs"/> class.
        /// </summary>
        /// <param name="portId">The port of the disconnected device.</param>
        public DeviceDisconnectedEventArgs(string portId) {
            this.PortId = portId;
        }

        /// <summary>
        /// Gets the port of the disconnected device.
        /// </summary>
        public string PortId { get; private set; }
    }
}
