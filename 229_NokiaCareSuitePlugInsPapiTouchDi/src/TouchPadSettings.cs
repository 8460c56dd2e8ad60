/*
 * Holds four integers fixed at construction, a resolution and a pixel shift for each axis, which
 * callers can read but only the constructor sets.
 */
namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    /// <summary>
    /// Defines settings that should be recieved from product.
    /// </summary>
    internal class TouchPadSettings
    {
        /// <summary>
        /// Each argument is stored as given with no range check, so zero or negative values are
        /// kept unchanged.
        /// </summary>
        public TouchPadSettings(int xresolution, int yresolution, int xshiftPixel, int yshiftPixel)
        {
            XResolution = xresolution;
            YResolution = yresolution;
            XShiftPixel = xshiftPixel;
            YShiftPixel = yshiftPixel;
        }

        public int XResolution { get; private set; }

        public int YResolution { get; private set; }

        public int XShiftPixel { get; private set; }

        public int YShiftPixel { get; private set; }
    }
}
