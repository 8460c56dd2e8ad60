using System;

namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.TouchPad
{
    /// <summary>
    /// Provides data for the touchpad calibration events.
    /// </summary>
    public class TouchPadCalibrationEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs a TouchPadCalibrationEventArgs instance.
        /// </summary>
        /// <param name="pointId">The id of the calibrated point.</param>
        public TouchPadCalibrationEventArgs(int pointId)
        {
            this.PointId = pointId;
        }

        /// <summary>
        /// Gets the id of the calibrated point.
        /// </summary>
        public int PointId { get; private set; }
    }
}
