using System;

namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
    /// <summary>
    /// Carries an error message, together with either an activation flag or an inner exception.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(string message, bool plugInActivation)
        {
            Message = message;
            PlugInActivation = plugInActivation;
        }

        public ErrorEventArgs(string message, Exception innerException)
        {
            Message = message;
            InnerException = innerException;
        }

        public string Message { get; private set; }
        public Exception InnerException { get; private set; }
        public bool PlugInActivation { get; private set; }
    }
}
