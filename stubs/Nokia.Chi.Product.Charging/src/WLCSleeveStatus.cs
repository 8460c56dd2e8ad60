/*
 * Stands in for the Chi Charging library (Nokia.Chi.Product.Charging), which the Chi plug-ins call and
 * which did not come with the code: the Chi copy of its Braretix twin's WLCSleeveStatus.cs (169_NokiaBraretixProductCharging), whose ISI
 * messages go through the Chi messaging to the simulated phone.
 */
using System.Xml.Serialization;

namespace Nokia.Chi.Product.Charging
{
    /// <summary>
    /// gets the updated WLC Sleeve Detection production status
    /// </summary>
    public struct WLCSleeveStatus
    {
        /// <summary>
        /// 0: Test passed
        /// 1: Sleeve detected, test failed
        /// NA:	Test not executed
        /// 7: Test interrupted by power plug or USB command
        /// </summary>
        public int TestStatus;
        /// <summary>
        /// Number of samples acquired (0 up to maximum requested value)
        /// </summary>
        public int MeasureSampleCount;
        /// <summary>
        /// BMU measured current threshold (MeasuredWIrcvCurr can be 
        /// translated to current in mA by this formula: “MeasuredWIrcvCurr/64 +	5 “)
        /// </summary>
        public uint TresholdTime;
        /// <summary>
        /// Result of self test
        /// Possible values are defined below.
        /// 0 :	Test OK
        /// 1 :	Test error, not enough tries
        /// 2 :	Test error
        /// </summary>
        public SelfDiagnosticStatus SelfDiagStatus;
    }
    /// <summary>
    /// Values are positional from zero, matching the numeric codes the SelfDiagStatus field
    /// documents; inserting or reordering members would shift every code after it.
    /// </summary>
    public enum SelfDiagnosticStatus
    {
        /// <summary>
        /// Zero is also the default, so an unset WLCSleeveStatus reads as a passing self test.
        /// </summary>
        WlcSleeveDetectionOk,         // 0 :	Test OK
        WlcSleeveDetectionTooShort,   // 1 :	Test error, not enough tries
        /// <summary>
        /// This code counts as a test error just as WlcSleeveDetectionTooShort does.
        /// </summary>
        WlcSleeveDetectionTooLong,    // 2 :	Test error
    }
}
