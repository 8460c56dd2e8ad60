/*
 * Holds one brightness reading taken from the ambient light sensor.
 */
namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest
{
    public class AmbientLightSensorStatus
    {
        public long Brightness { get; set; }
    }
}
