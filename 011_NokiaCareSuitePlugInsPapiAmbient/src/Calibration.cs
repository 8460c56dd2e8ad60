namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration
{
    /// <summary>
    /// What is calibrated: the sensor itself or the pull-up resistor of a Charlie sensor.
    /// </summary>
    public enum CalibrationTarget
    {
        AmbientLightSensor,
        PullUpResistor
    }

    /// <summary>
    /// How the sensor is calibrated: against a reference level, or with the default coefficient.
    /// </summary>
    public enum CalibrationType
    {
        Manual,
        UseDefaultCoefficient
    }
}

// Imported by the calibration controls' event data; the enums above stand in the plug-in's namespace.
namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.View
{
}
