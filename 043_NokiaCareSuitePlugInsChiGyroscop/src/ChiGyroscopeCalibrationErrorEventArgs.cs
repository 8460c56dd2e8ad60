/*
 * Carries the message of a failed gyroscope calibration to the view (the model's ErrorOccured
 * event), like the proximity calibration's error event args.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiGyroscopeCalibration
{
    public class ChiGyroscopeCalibrationErrorEventArgs : EventArgs
    {
        public ChiGyroscopeCalibrationErrorEventArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; set; }
    }
}
