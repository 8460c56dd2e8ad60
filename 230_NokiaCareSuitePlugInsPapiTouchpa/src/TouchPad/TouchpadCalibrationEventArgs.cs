/*
 * Event data carrying the identifier of a touchpad calibration point.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Touchpad
{
    public class TouchpadCalibrationEventArgs : EventArgs
    {
        public TouchpadCalibrationEventArgs(int pointId)
        {
            PointId = pointId;
        }

        public int PointId { get; private set; }
    }
}
