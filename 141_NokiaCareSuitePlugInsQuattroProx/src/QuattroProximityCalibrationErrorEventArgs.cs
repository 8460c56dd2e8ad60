using System;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorCalibration
{
    /// <summary>
    /// Event args used to communicate error messages from QuattroProximitySensorCalibrationWorker to QuattroProximitySensorCalibrationModel.
    /// </summary>
    public class QuattroProximityCalibrationErrorEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the QuattroProximityCalibrationErrorEventArgs class
        /// </summary>
        /// <param name="errorMessage">error massage of the exception</param>
        public QuattroProximityCalibrationErrorEventArgs(string errorMessage)
        {
            // The message is stored as given, so null or empty passes straight through to the
            // view's error text.
            this.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Gets or sets error massage
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
