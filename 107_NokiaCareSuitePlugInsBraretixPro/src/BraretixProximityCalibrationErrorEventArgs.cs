using System;

namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration
{
   /// <summary>
   /// Data for ErrorOccurred event.
   /// </summary>
    public class BraretixProximityCalibrationErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of <see cref="BraretixProximityCalibrationErrorEventArgs"/> class.
        /// </summary>
        /// <param name="errorMessage">Error message.</param>
        public BraretixProximityCalibrationErrorEventArgs(string errorMessage)
        {
            // The message is stored exactly as given, with no check; the presenter shows it as the
            // error text.
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
