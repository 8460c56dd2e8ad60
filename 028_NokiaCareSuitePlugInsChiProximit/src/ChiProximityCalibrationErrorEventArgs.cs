/*
 * Carries the error text that the model raises through ErrorOccured; the presenter shows it as a
 * warning.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{
    public class ChiProximityCalibrationErrorEventArgs : EventArgs
    {
        public ChiProximityCalibrationErrorEventArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; set; }
    }
}
