/*
 * Carries one coordinates reading from the worker's event through the model to the presenter,
 * which passes it to the view.
 */
namespace Nokia.CareSuite.PlugIns.QuattroAccelerometerTest {
    using System;

    public class QuattroAccelerometerCoordinatesReceivedEventArgs : EventArgs {
        public QuattroAccelerometerCoordinatesReceivedEventArgs(AccelerometerCoordinates coordinates) {
            AccelerometerCoordinates = coordinates;
        }

        public AccelerometerCoordinates AccelerometerCoordinates { get; set; }
    }
}
