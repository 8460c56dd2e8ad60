/*
 * Carries the touchpad size to handlers when a touch test starts; the size is set once in the
 * constructor.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.ChiTouchDisplayTest
{
    /// <summary>
    /// Provides additional details when the touch test is starting.
    /// </summary>
    public class TouchTestStartingEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TouchTestStartingEventArgs"/> class.
        /// </summary>
        /// <param name="touchpadSize">Size of the touchpad.</param>
        public TouchTestStartingEventArgs(Size touchpadSize)
        {
            this.TouchpadSize = touchpadSize;
        }

        /// <summary>
        /// Size is a value type, so handlers get their own copy and cannot change the stored size.
        /// </summary>
        public Size TouchpadSize { get; private set; }
    }
}
