namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration
{
    using System;

    /// <summary>
    /// Result of a finished calibration: the values, the coefficient and whether it is within limits.
    /// </summary>
    public class CalibrationFinishedEventArgs : EventArgs
    {
        public CalibrationFinishedEventArgs(long referenceValue, long calibratedValue, string resultText, bool resultSuccess, decimal calibrationCoefficient)
        {
            this.ReferenceValue = referenceValue;
            this.CalibratedValue = calibratedValue;
            this.ResultText = resultText;
            this.ResultSuccess = resultSuccess;
            this.CalibrationCoefficient = calibrationCoefficient;
        }

        public long ReferenceValue { get; private set; }

        public long CalibratedValue { get; private set; }

        /// <summary>Gets the text added to the failure message (why the result is out of limits).</summary>
        public string ResultText { get; private set; }

        public bool ResultSuccess { get; private set; }

        public decimal CalibrationCoefficient { get; private set; }
    }
}
