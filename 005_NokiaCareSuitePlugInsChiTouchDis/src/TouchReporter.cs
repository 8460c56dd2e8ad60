/*
 * Turns raw touch records read from an IChiUserInterface into two events: TouchpadTouched,
 * carrying coordinates clamped to the touchpad resolution, and TouchpadReleased. Nothing is read
 * on its own; each call to PollTouchEvents does one read and raises one event per record, in the
 * order returned, on the calling thread. The source and the settings are fixed at construction.
 */
using System;
using Nokia.Chi.Product.UserInterface;

namespace Nokia.CareSuite.PlugIns.ChiTouchDisplayTest
{
    /// <summary>
    /// Provides services for reporting touchpad input.
    /// </summary>
    public class TouchReporter
    {
        private readonly IChiUserInterface touchSource;

        private readonly TouchpadSettings settings;

        /// <summary>
        /// Initializes a new instance of the <see cref="TouchReporter"/> class.
        /// </summary>
        /// <param name="touchSource">The touch source.</param>
        /// <param name="settings">The settings.</param>
        /// <exception cref="System.ArgumentNullException">
        /// touchSource
        /// or
        /// settings
        /// </exception>
        public TouchReporter(IChiUserInterface touchSource, TouchpadSettings settings)
        {
            // Both dependencies are checked up front, so PollTouchEvents uses them without further
            // checks.
            if (touchSource == null)
            {
                throw new ArgumentNullException("touchSource");
            }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            this.touchSource = touchSource;
            this.settings = settings;
        }

        /// <summary>
        /// Occurs when the touchpad is touched.
        /// </summary>
        public event EventHandler<TouchpadPositionEventArgs> TouchpadTouched;

        /// <summary>
        /// Occurs when the touchpad is released.
        /// </summary>
        public event EventHandler<EventArgs> TouchpadReleased;

        /// <summary>
        /// Polls the driver and raises appropriated events on touch events detected.
        /// </summary>
        public void PollTouchEvents()
        {
            int countOfNonReadEvents;
            // One read per poll; callers repeat the call to keep receiving events.
            TouchEvent[] events = this.touchSource.TouchTestResultRead(out countOfNonReadEvents);
            foreach (TouchEvent touchEvent in events)
            {
                // Only the Released state is singled out; every other state is reported as a touch
                // at the event's position, and a release carries no coordinates.
                if (touchEvent.TouchState == TouchEvent.TouchStates.Released)
                {
                    Utilities.RaiseEvent(this.TouchpadReleased, this, EventArgs.Empty);
                }
                else
                {
                    this.ReportStateAndPosition(touchEvent.Xcordinate, touchEvent.Ycordinate);
                }
            }
        }

        /// <summary>
        /// Gets the normalized value for touch coordinate.
        /// </summary>
        /// <param name="coordinate">The coordinate.</param>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        /// <returns>Normalized value for coordinate.</returns>
        private static int GetNormalized(int coordinate, int min, int max)
        {
            // Clamps into the inclusive range min..max; with a resolution of 480, −3 gives 0, 500
            // gives 480 and 200 passes through unchanged.
            if (coordinate < min)
            {
                return min;
            }

            if (coordinate > max)
            {
                return max;
            }

            return coordinate;
        }

        /// <summary>
        /// Reports the state and position.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        private void ReportStateAndPosition(int x, int y)
        {
            // Both axes use 0 as the lower bound and the resolution itself as the inclusive upper
            // bound.
            int xNormalized = GetNormalized(x, 0, this.settings.XResolution);
            int yNormalized = GetNormalized(y, 0, this.settings.YResolution);
            Utilities.RaiseEvent(this.TouchpadTouched, this, new TouchpadPositionEventArgs(xNormalized, yNormalized));
        }
    }
}
