using System;

namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration
{
    /// <summary>
    /// Event arguments for calibration process.
    /// </summary>
    public class CalibrationFinishedEventArgs : EventArgs
    {
        /// <summary>
        /// Create a new instance of CalibrationFinishedEventArgs.
        /// </summary>
        /// <param name="referenceValue">Ambient light sensor value read from reference phone.</param>
        /// <param name="calibratedValue">Ambient light sensor value read from target phone.</param>
        public CalibrationFinishedEventArgs(long referenceValue, long calibratedValue)
        {
            // Values are copied from a CalibrationResult and shown by the presenter with a "Lux"
            // suffix.
            this.ReferenceValue = referenceValue;
            this.CalibratedValue = calibratedValue;
        }

        /// <summary>
        /// Gets the ambient light sensor value read from reference phone.
        /// </summary>
        /// <value><see cref="long" /> representing the ambient light sensor value read from reference phone.</value>
        public long ReferenceValue { get; private set; }

        /// <summary>
        /// Gets the ambient light sensor value read from target phone.
        /// </summary>
        /// <value><see cref="long" /> representing the ambient light sensor value read from target phone.</value>
        public long CalibratedValue { get; private set; }
    }
}
