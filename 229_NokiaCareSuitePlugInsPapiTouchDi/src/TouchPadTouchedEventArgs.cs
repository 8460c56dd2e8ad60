using System;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    /// <summary>
    /// Contains information about a touch event.
    /// </summary>
    public class TouchPadTouchedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TouchPadTouchedEventArgs"/> class.
        /// </summary>
        /// <param name="xposition">The x position.</param>
        /// <param name="yposition">The y position.</param>
        public TouchPadTouchedEventArgs(int? xposition, int? yposition)
        {
            XPosition = xposition;
            YPosition = yposition;
        }

        /// <summary>
        /// Gets the X position.
        /// </summary>
        public int? XPosition { get; private set; }

        /// <summary>
        /// Gets the Y position.
        /// </summary>
        public int? YPosition { get; private set; }
    }
}
