/*
 * Event data holding one integer Point, set in the constructor and read-only afterwards.
 */
namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    using System;

    public class TouchpadCalibrationEventArgs : EventArgs
    {
        public TouchpadCalibrationEventArgs(int point)
        {
            this.Point = point;
        }

        public int Point { get; private set; }
    }
}
