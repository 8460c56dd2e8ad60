/*
 * Carries an error text from the worker or the model to the presenter, which shows it in the view.
 */
namespace Nokia.CareSuite.PlugIns.QuattroAccelerometerTest {
    using System;

    public class QuattroAccelerometerErrorEventArgs : EventArgs {
        public QuattroAccelerometerErrorEventArgs(string errorMessage) {
            ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; set; }
    }
}
