using System;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    /// <summary>
    /// Contains information about a touch event.
    /// </summary>
    public class TouchPadCalibrationEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TouchPadCalibrationEventArgs"/> class.
        /// </summary>
        /// <param name="point">The point.</param>
        public TouchPadCalibrationEventArgs(int point)
        {
            Point = point;
        }

        /// <summary>
        /// Gets the point.
        /// </summary>
        public int Point { get; private set; }
    }
}
