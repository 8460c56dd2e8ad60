/*
 * Plain pair of display name and connection id describing one reference device.
 */
namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration
{
    public class ReferenceDevice
    {
        public string Name { get; set; }

        public string ConnectionId { get; set; }
    }
}
