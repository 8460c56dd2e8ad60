/*
 * Holds one gravity reading as three axis values taken from the sensor.
 */
namespace Nokia.CareSuite.PlugIns.QuattroAccelerometerTest {
    public class AccelerometerCoordinates {
        public double GravityX { get; set; }
        public double GravityY { get; set; }
        public double GravityZ { get; set; }
    }
}
