using System;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorCalibration
{
    /// <summary>
    /// Event args used to communicate results of calibration procedure from QuattroProximitySensorCalibrationWorker to QuattroProximitySensorCalibrationModel.
    /// </summary>
    public class QuattroProximityCalibrationEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the QuattroProximityCalibrationEventArgs class
        /// </summary>
        /// <param name="results">proximity sensor calibration results</param>
        public QuattroProximityCalibrationEventArgs(ProximitySensorCalibrationResults results)
        {
            // Results are passed through unchanged; the presenter reads NearToFar, FarToNear and
            // Crosstalk from them when calibration finishes.
            this.Results = results;
        }

        /// <summary>
        /// Gets or sets results of proximity sensor calibration
        /// </summary>
        public ProximitySensorCalibrationResults Results { get; set; }
    }
}
