using System;

namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration
{
    /// <summary>
    /// Data for MeasurementFinished event.
    /// </summary>
    public class BraretixProximityMeasurementEventArgs : EventArgs
    {
         /// <summary>
        /// Initializes a new instance of <see cref="BraretixProximityMeasurementEventArgs"/> class.
        /// </summary>
        /// <param name="referenceValue">Reference value.</param>
        public BraretixProximityMeasurementEventArgs(int referenceValue)
        {
            // Here this holds the value measured on the reference phone; the presenter shows it as
            // the reference value.
            ReferenceValue = referenceValue;
        }

        /// <summary>
        /// Gets or sets reference value used for calibration.
        /// </summary>
        public int ReferenceValue { get; set; }
    }
}
