using System;

namespace Nokia.CareSuite.PlugIns.ChiIhfCalibration
{
    /// <summary>
    /// Carries the message of a calibration error.
    /// </summary>
    public class ChiIhfCalibrationErrorEventArgs : EventArgs
    {
        public ChiIhfCalibrationErrorEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
