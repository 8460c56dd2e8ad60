using System;

namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration
{
    /// <summary>
    /// Data for CalibrationFinished event.
    /// </summary>
    public class BraretixProximityCalibrationEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of <see cref="BraretixProximityCalibrationEventArgs"/> class.
        /// </summary>
        /// <param name="referenceValue">Reference value.</param>
        /// <param name="calibratedValue">Calibrated value.</param>
        public BraretixProximityCalibrationEventArgs(int referenceValue, int calibratedValue)
        {
            // The reference value is echoed back so the presenter can show the value that was
            // written next to the value read back.
            ReferenceValue = referenceValue;
            // This is the value read back from the device after the write.
            CalibratedValue = calibratedValue;
        }

        /// <summary>
        /// Gets reference value used for calibration.
        /// </summary>
        public int ReferenceValue { get; private set; }

        /// <summary>
        /// Gets calibrated value.
        /// </summary>
        public int CalibratedValue { get; private set; }
    }
}
