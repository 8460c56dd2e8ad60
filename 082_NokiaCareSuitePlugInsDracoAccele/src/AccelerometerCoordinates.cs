namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
    /// <summary>
    /// Accelerometer coordinate data in g
    /// </summary>
    public class AccelerometerCoordinates
    {
        /// <summary>
        /// Gravity around the axis_X in g
        /// </summary>
        public double GravityX { get; set; }

        /// <summary>
        /// Gravity around the axis_Y in g
        /// </summary>
        public double GravityY { get; set; }

        /// <summary>
        /// Gravity around the axis_Z in g
        /// </summary>
        public double GravityZ { get; set; }
    }
}
