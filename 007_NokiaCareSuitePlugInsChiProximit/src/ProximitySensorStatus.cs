/*
 * Holds one reading: whether the sensor reports covered, and a 16-bit crosstalk value.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiProximitySensorTest
{
    public class ProximitySensorStatus
    {
        public Boolean IsCovered { get; set; }
        public Int16 Crosstalk { get; set; }
    }
}
