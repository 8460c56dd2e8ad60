namespace Nokia.CareSuite.PlugIns.ChiAccelerometerTest {
    using System;

    /// <summary>
    /// Carries one reading from the worker to the model and presenter.
    /// </summary>
    public class ChiAccelerometerCoordinatesReceivedEventArgs : EventArgs {
        public ChiAccelerometerCoordinatesReceivedEventArgs(AccelerometerCoordinates coordinates) {
            AccelerometerCoordinates = coordinates;
        }

        public AccelerometerCoordinates AccelerometerCoordinates { get; set; }
    }
}
