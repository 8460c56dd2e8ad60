/*
 * Event data carrying one sensor reading, forwarded from the worker through the model to the
 * presenter, which displays it.
 */
using System;

namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest
{
    public class BraretixAmbientLightSensorTestEventArgs : EventArgs
    {
        public BraretixAmbientLightSensorTestEventArgs(AmbientLightSensorStatus status)
        {
            Status = status;
        }

        public AmbientLightSensorStatus Status { get; set; }
    }
}
