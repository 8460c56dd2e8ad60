/*
 * Carries the touchpad size to Starting handlers; TouchpadWatcher fills it from the device's Xmax
 * and Ymax.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest
{
    public class TouchTestStartingEventArgs : EventArgs
    {
        public TouchTestStartingEventArgs(Size touchpadSize)
        {
            this.TouchpadSize = touchpadSize;
        }

        public Size TouchpadSize { get; private set; }
    }
}
