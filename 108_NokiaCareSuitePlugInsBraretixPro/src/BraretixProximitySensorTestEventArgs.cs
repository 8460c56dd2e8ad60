using System;

namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorTest
{
    /// <summary>
    /// Carries the sensor id read in the proximity sensor test.
    /// </summary>
    public class BraretixProximitySensorTestEventArgs : EventArgs
    {
        public BraretixProximitySensorTestEventArgs(string sensorId)
        {
            SensorId = sensorId;
        }

        public string SensorId { get; set; }
    }
}
