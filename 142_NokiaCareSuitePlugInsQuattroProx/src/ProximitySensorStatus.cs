/*
 * Holds one sensor reading: whether the sensor is covered, plus its crosstalk value.
 */
namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorTest
{
	public class ProximitySensorStatus
	{
        public bool IsCovered { get; set; }
        public int Crosstalk { get; set; }
	}
}
