namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration
{
    /// <summary>
    /// The result of calibration.
    /// </summary>
    public class CalibrationResult
    {
        /// <summary>
        /// Gets or sets a value indicating light value read from reference phone.
        /// </summary>
        /// <value> <see cref="long"/> representing a light value read from reference phone.</value>
        public long ReferenceValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating light value read from target phone.
        /// </summary>
        /// <value> <see cref="long"/> representing a calibrated light value.</value>
        public long CalibratedValue { get; set; }
    }
}
