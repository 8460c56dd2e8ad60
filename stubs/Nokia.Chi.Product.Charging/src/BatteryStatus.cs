/*
 * Stands in for the Chi Charging library (Nokia.Chi.Product.Charging), which the Chi plug-ins call and
 * which did not come with the code: the Chi copy of its Braretix twin's BatteryStatus.cs (169_NokiaBraretixProductCharging), whose ISI
 * messages go through the Chi messaging to the simulated phone.
 */
using System.Xml.Serialization;

namespace Nokia.Chi.Product.Charging
{
    /// <summary>
    /// gets the updated battery production status
    /// </summary>
    public struct BatteryStatus
    {
        /// <summary>
        /// Tests result status
        /// </summary>
        public int TestResultStatus;
        /// <summary>
        /// Measured battery voltage expressed as an 8 bit unsigned number representing
        /// one hundred and twenty eighths of a volt
        /// To get Value in volt perform the following calculation:
        /// (BatteryVoltage+230)/128
        /// </summary>
        public int BatteryVoltage;
        /// <summary>
        /// The measured battery capacity as a percentage of the nominal capacity
        /// </summary>
        public int BatteryCapacityLevel;
    }
}
