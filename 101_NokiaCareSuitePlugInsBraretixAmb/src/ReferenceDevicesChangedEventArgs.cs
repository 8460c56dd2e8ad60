/*
 * Event data holding the reference device list; the constructor stores the given sequence as is,
 * and it cannot be replaced afterwards.
 */
namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration
{
    using System;
    using System.Collections.Generic;

    public class ReferenceDevicesChangedEventArgs : EventArgs
    {
        public ReferenceDevicesChangedEventArgs(IEnumerable<ReferenceDevice> devices)
        {
            Devices = devices;
        }

        public IEnumerable<ReferenceDevice> Devices { get; private set; }
    }
}
