using System;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration
{
    /// <summary>
    /// Tells whether the calibration can run: product, data package, mode and sensor.
    /// </summary>
    internal sealed class TestingAvailabilityChangedEventArgs : EventArgs
    {
        public TestingAvailabilityChangedEventArgs(bool dataPackageAvailable, bool modeValid, bool productConnected, bool hasProductAmbientLightSensor, AmbientLightSensorType? sensorType)
        {
            this.DataPackageAvailable = dataPackageAvailable;
            this.IsModeValid = modeValid;
            this.IsProductConnected = productConnected;
            this.HasProductAmbientLightSensor = hasProductAmbientLightSensor;
            this.SensorType = sensorType;
        }

        public bool DataPackageAvailable { get; private set; }

        public bool IsModeValid { get; private set; }

        public bool IsProductConnected { get; private set; }

        public bool HasProductAmbientLightSensor { get; private set; }

        /// <summary>
        /// Gets the sensor type; null where it can't be determined.
        /// </summary>
        public AmbientLightSensorType? SensorType { get; private set; }
    }
}
