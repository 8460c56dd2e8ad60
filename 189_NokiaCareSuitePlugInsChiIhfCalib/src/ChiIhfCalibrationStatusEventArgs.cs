using System;

namespace Nokia.CareSuite.PlugIns.ChiIhfCalibration
{
    /// <summary>
    /// Carries the message of a finished calibration.
    /// </summary>
    public class ChiIhfCalibrationStatusEventArgs : EventArgs
    {
        public ChiIhfCalibrationStatusEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
