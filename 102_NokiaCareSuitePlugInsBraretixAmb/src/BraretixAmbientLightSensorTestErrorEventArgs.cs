/*
 * Event data carrying one error message text, which the presenter shows in the view as a warning.
 */
using System;

namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorTest
{
    public class BraretixAmbientLightSensorTestErrorEventArgs : EventArgs
    {
        public BraretixAmbientLightSensorTestErrorEventArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }
        public string ErrorMessage { get; set; }
    }
}
