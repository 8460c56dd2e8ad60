using System;

namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
    /// <summary>
    /// Event argument class for received accelerometer coordinates
    /// </summary>
    public class DracoAccelerometerCoordinatesReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the 
        /// <c> DracoAccelerometerCoordinatesReceivedEventArgs </c> class.
        /// </summary>
        /// <param name="coordinates">Received coordinates instance</param>
        public DracoAccelerometerCoordinatesReceivedEventArgs(AccelerometerCoordinates coordinates)
        {
            // Stores the reference as given; listeners share the same object the worker produced,
            // and null is not rejected.
            AccelerometerCoordinates = coordinates;
        }

        /// <summary>
        /// Accelerometer coordinate data
        /// </summary>
        public AccelerometerCoordinates AccelerometerCoordinates { get; set; }
    }
}
