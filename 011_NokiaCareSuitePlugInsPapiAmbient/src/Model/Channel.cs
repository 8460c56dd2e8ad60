/*
 * Gives the sensor's two channels the fixed enum values 0 and 1.
 */
namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model
{
    /// <summary>
    /// Contact channels
    /// </summary>
    internal enum SensorChannel
    {
        Channel0 = 0,
        Channel1 = 1
    }
}
