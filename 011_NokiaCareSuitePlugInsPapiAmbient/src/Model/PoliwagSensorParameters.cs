namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model
{
    /// <summary>
    /// Poliwag sensor parameters read from the product.
    /// </summary>
    internal class PoliwagSensorParameters
    {
        /// <summary>
        /// Gets or sets the AD count of the sensor.
        /// </summary>
        public int ADCount { get; set; }

        /// <summary>
        /// Gets or sets the start level.
        /// </summary>
        public double StartLevel { get; set; }

        /// <summary>
        /// Gets or sets the calibration coefficient.
        /// </summary>
        public double Coefficient { get; set; }
    }
}
