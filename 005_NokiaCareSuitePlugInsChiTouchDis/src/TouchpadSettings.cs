/*
 * Holds the touchpad's horizontal and vertical resolution, fixed at construction; TouchReporter
 * uses them as inclusive upper bounds, so a reported X lies between 0 and XResolution.
 */
namespace Nokia.CareSuite.PlugIns.ChiTouchDisplayTest
{
    /// <summary>
    /// Represents touchpad settings, like XY resolution.
    /// </summary>
    public class TouchpadSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TouchpadSettings"/> class.
        /// </summary>
        /// <param name="horizontalResolution">The horizontal resolution.</param>
        /// <param name="verticalResolution">The vertical resolution.</param>
        public TouchpadSettings(int horizontalResolution, int verticalResolution)
        {
            // Both values are stored as given, with no range check.
            XResolution = horizontalResolution;
            YResolution = verticalResolution;
        }

        /// <summary>
        /// Gets the X resolution.
        /// </summary>
        /// <value>
        /// The X resolution.
        /// </value>
        public int XResolution { get; private set; }

        /// <summary>
        /// Gets the Y resolution.
        /// </summary>
        /// <value>
        /// The Y resolution.
        /// </value>
        public int YResolution { get; private set; }
    }
}
