namespace Nokia.CareSuite.PlugIns.ChiAccelerometerTest {
    using System;

    /// <summary>
    /// Carries a text shown to the technician when reading stops.
    /// </summary>
    public class ChiAccelerometerErrorEventArgs : EventArgs {
        public ChiAccelerometerErrorEventArgs(string errorMessage) {
            ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; set; }
    }
}
