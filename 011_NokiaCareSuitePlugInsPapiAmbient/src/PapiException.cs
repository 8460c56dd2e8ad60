using System;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration
{
    /// <summary>
    /// A failed Product API call of the calibration, with the message to show.
    /// </summary>
    [Serializable]
    public class PapiException : Exception
    {
        public PapiException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
