// ReSharper disable CheckNamespace

using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration
{
    /// <summary>
    /// Event arguments for a change of available reference devices.
    /// </summary>
    public class ReferenceDevicesChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceDevicesChangedEventArgs" /> class.
        /// </summary>
        /// <param name="devices">Available reference devices.</param>
        public ReferenceDevicesChangedEventArgs(IEnumerable<ReferenceDevice> devices)
        {
            this.Devices = devices;
        }

        /// <summary>
        /// Gets available reference devices.
        /// </summary>
        public IEnumerable<ReferenceDevice> Devices
        {
            get;
            private set;
        }
    }
}
