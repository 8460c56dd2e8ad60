namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    using System;

    /// <summary>
    /// Touch pad touched event's arguments.
    /// </summary>
    public class TouchpadTouchedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TouchpadTouchedEventArgs" /> class.
        /// </summary>
        /// <param name="x">The X position.</param>
        /// <param name="y">The Y position.</param>
        public TouchpadTouchedEventArgs(int? x, int? y)
        {
            // Both positions null mean the pen was released; the watcher either sets both or
            // neither.
            this.XPosition = x;
            this.YPosition = y;
        }

        /// <summary>
        /// Gets the X position.
        /// </summary>
        /// <value>The X position.</value>
        public int? XPosition { get; private set; }

        /// <summary>
        /// Gets the Y position.
        /// </summary>
        /// <value>The Y position.</value>
        public int? YPosition { get; private set; }
    }
}
