namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
    /// <summary>
    /// Represents the results of the calibration
    /// </summary>
    public class CalibrationResult
    {
        /// <summary>
        /// Gets or sets the calibration coefficient
        /// </summary>
        public decimal CalibrationCoefficient
        {
            // Holds the raw coefficient; the presenter divides it by 10000 before showing it, so
            // 12345 displays as 1.2345.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the reference value
        /// </summary>
        public long ReferenceValue
        {
            // Raw value in thousandths of a lux as displayed: 1500 shows as 1.500 Lux.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the calibrated value
        /// </summary>
        public long CalibratedValue
        {
            get;
            set;
        }
    }
}
