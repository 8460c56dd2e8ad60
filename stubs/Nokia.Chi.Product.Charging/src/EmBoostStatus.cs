/*
 * Stands in for the Chi Charging library (Nokia.Chi.Product.Charging), which the Chi plug-ins call and
 * which did not come with the code: the Chi copy of its Braretix twin's EmBoostStatus.cs (169_NokiaBraretixProductCharging), whose ISI
 * messages go through the Chi messaging to the simulated phone.
 */
using System.Linq;
using System.Xml.Serialization;

namespace Nokia.Chi.Product.Charging
{
    /// <summary>
    /// gets the updated Em boost mode production status
    /// </summary>
    public struct EmBoostStatus
    {
        /// <summary>
        /// 0: Test passed
        /// 9: Test not executed
        /// Implementation dependent: Other failure codes dependent on implementation;
        /// These values shall differ from those defined in M1 and present in TestResult
        /// excepting any code 0 (test passed)
        /// </summary>
        public int TestStatus;
        /// <summary>
        /// The fixture shall generate a TestParams parameter containing the measured Vbat (mV)
        /// </summary>
        public int MeasuredVbat;
        /// <summary>
        /// ByPass mode measurement (in mV) - if applicable
        /// </summary>
        public int MeasuredByPassVoltage;
        /// <summary>
        /// Low Boost mode measurement in mV
        /// </summary>
        public int MeasuredLowBoostVoltage;
        /// <summary>
        /// High Boost mode measurement in mV
        /// </summary>
        public int MeasuredHighBoostVoltage;
    }
}
