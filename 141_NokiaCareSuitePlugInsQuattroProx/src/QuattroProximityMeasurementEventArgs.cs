using System;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorCalibration
{
    /// <summary>
    /// Event args used to communicate measurement results from QuattroProximitySensorCalibrationWorker to QuattroProximitySensorCalibrationModel.
    /// </summary>
    public class QuattroProximityMeasurementEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the QuattroProximityMeasurementEventArgs class
        /// </summary>
        /// <param name="crosstalk">Value of measured crosstalk</param>
        public QuattroProximityMeasurementEventArgs(string crosstalk)
        {
            // Crosstalk is already a string here, so formatting of the measured number happens
            // before these args are built.
            this.Crosstalk = crosstalk;
        }

        /// <summary>
        /// Gets or sets crosstalk
        /// </summary>
        public string Crosstalk { get; set; }
    }
}
