namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{
    /// <summary>
    /// Proximity sensor calibration results
    /// </summary>
    public class ProximitySensorCalibrationResults
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProximitySensorCalibrationResults"/> class.
        /// </summary>
        public ProximitySensorCalibrationResults()
        {
            this.SensorType = string.Empty;
            this.Manufacturer = string.Empty;
            this.Model = string.Empty;
            this.NearToFar = string.Empty;
            this.FarToNear = string.Empty;
            this.PulseCount = string.Empty;
            this.LedDriveStrength = string.Empty;
            this.MarginToCrosstalk = string.Empty;
            this.ThresholdHysteresis = string.Empty;
            this.Crosstalk = string.Empty;
            this.GainCoefficient = string.Empty;
            this.PulseFrequency = string.Empty;
            this.DutyCycle = string.Empty;
            this.LedCurrent = string.Empty;
        }

        /// <summary>
        /// Sensor type.
        /// </summary>
        public string SensorType { get; set; }

        /// <summary>
        /// Sensor manufacturer;
        /// </summary>
        public string Manufacturer { get; set; }

        /// <summary>
        /// Sensor model;
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// IR pulse count;
        /// </summary>
        public string PulseCount { get; set; }

        /// <summary>
        /// Near range;
        /// </summary>
        public string NearToFar { get; set; }

        /// <summary>
        /// Far range;
        /// </summary>
        public string FarToNear { get; set; }

        /// <summary>
        /// LED drive strength;
        /// </summary>
        public string LedDriveStrength { get; set; }

        /// <summary>
        /// Margin to crosstalk;
        /// </summary>
        public string MarginToCrosstalk { get; set; }

        /// <summary>
        /// Threshold hysteresis;
        /// </summary>
        public string ThresholdHysteresis { get; set; }

        /// <summary>
        /// Crosstalk;
        /// </summary>
        public string Crosstalk { get; set; }

        /// <summary>
        /// Gain coefficient;
        /// </summary>
        public string GainCoefficient { get; set; }

        /// <summary>
        /// IR pulse frequency;
        /// </summary>
        public string PulseFrequency { get; set; }

        /// <summary>
        /// Duty cycle;
        /// </summary>
        public string DutyCycle { get; set; }

        /// <summary>
        /// LED current;
        /// </summary>
        public string LedCurrent { get; set; }
    }
}
