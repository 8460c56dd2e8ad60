/*
 * Carries a single integer point value with an event; it is set once at construction and cannot be
 * changed afterwards.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    public class TouchpadCalibrationEventArgs : EventArgs
    {
        public TouchpadCalibrationEventArgs(int point)
        {
            Point = point;
        }

        public int Point
        {
            get;
            private set;
        }
    }
}
