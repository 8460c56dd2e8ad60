/*
 * Chi copy of the Braretix touch display plug-in's TouchpadPositionEventArgs (111): the position
 * of a touch that the touch reporter raises.
 */
namespace Nokia.CareSuite.PlugIns.ChiTouchDisplayTest
{
    using System;

    /// <summary>
    /// Event argument for touchpad position event.
    /// </summary>
    public class TouchpadPositionEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TouchpadPositionEventArgs" /> class.
        /// </summary>
        public TouchpadPositionEventArgs(int x, int y)
        {
            this.XPosition = x;
            this.YPosition = y;
        }

        /// <summary>
        /// Gets the X position.
        /// </summary>
        /// <value>The X position.</value>
        public int XPosition { get; private set; }

        /// <summary>
        /// Gets the Y position.
        /// </summary>
        /// <value>The Y position.</value>
        public int YPosition { get; private set; }
    }
}
