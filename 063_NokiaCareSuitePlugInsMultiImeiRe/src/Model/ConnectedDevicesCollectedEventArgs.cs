namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// An EventArgs class that encapsulates the results of a connected devices collection.
    /// </summary>
    internal class ConnectedDevicesCollectedEventArgs : EventArgs<ICollection<ConnectedDevice>>
    {
        /// <summary>
        /// Initializes a new instance of the ConnectedDevicesCollectedEventArgs class.
        /// </summary>
        /// <param name="connectedDevices">The collection of connected devices.</param>
        public ConnectedDevicesCollectedEventArgs(ICollection<ConnectedDevice> connectedDevices) : base(connectedDevices)
        {
        }
    }
}
