namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Event arguments to be set with ReferenceDeviceList event.
    /// </summary>
    public class ReferenceDevicesChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceDevicesChangedEventArgs"/> class.
        /// </summary>
        /// <param name="devices">Reference devices to be set.</param>
        public ReferenceDevicesChangedEventArgs(IEnumerable<ReferenceDevice> devices)
        {
            Devices = devices;
        }

        /// <summary>
        /// Gets a List of reference devices.
        /// </summary>
        /// <value>An enumerable list of reference devices.</value>
        public IEnumerable<ReferenceDevice> Devices
        {
            get;
            private set;
        }
    }
}
