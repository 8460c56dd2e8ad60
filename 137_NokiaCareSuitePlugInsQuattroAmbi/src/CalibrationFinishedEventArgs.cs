using System;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
    /// <summary>
    /// Holds the results of the calibration.
    /// </summary>
    public class CalibrationFinishedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the CalibrationFinishedEventArgs class
        /// from the supplied parameters.
        /// </summary>
        /// <param name="referenceValue">The reference brightness value</param>
        /// <param name="calibratedValue">The calibrated brightness value</param>
        /// <param name="calibrationCoefficient">The calibration coefficient</param>
        public CalibrationFinishedEventArgs(long referenceValue, long calibratedValue, decimal calibrationCoefficient)
        {
            // Values are stored unscaled; the presenter divides them for display.
            ReferenceValue = referenceValue;
            CalibratedValue = calibratedValue;
            CalibrationCoefficient = calibrationCoefficient;
        }

        /// <summary>
        /// Gets the calibration coefficient.
        /// </summary>
        public decimal CalibrationCoefficient
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the reference brightness value.
        /// </summary>
        public long ReferenceValue
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the calibrated brightness value.
        /// </summary>
        public long CalibratedValue
        {
            get;
            private set;
        }
    }
}
