namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration
{
    /// <summary>
    /// Stores calibration result data.
    /// </summary>
    public class CalibrationResult
    {
        /// <summary>
        /// Gets or sets the calibration coefficient.
        /// </summary>
        /// <value>The calibration coefficient.</value>
        public decimal CalibrationCoefficient { get; set; }

        /// <summary>
        /// Gets or sets the reference value.
        /// </summary>
        /// <value>The reference value.</value>
        public long ReferenceValue { get; set; }

        /// <summary>
        /// Gets or sets the calibrated value.
        /// </summary>
        /// <value>The calibrated value.</value>
        public long CalibratedValue { get; set; }
    }
}
