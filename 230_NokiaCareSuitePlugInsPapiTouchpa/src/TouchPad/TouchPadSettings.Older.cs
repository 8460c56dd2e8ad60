using Nokia.ProductApi.Product;

namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.TouchPad
{
    /// <summary>
    /// Holds configuration information about the touchpad
    /// </summary>
    public class TouchPadSettings
    {
        /// <summary>
        /// Constructs a TouchPadSettings instance.
        /// </summary>
        public TouchPadSettings(int xresolution, int yresolution, int xshiftPixel, int yshiftPixel)
        {
            this.XResolution = xresolution;
            this.YResolution = yresolution;
            this.XShiftPixel = xshiftPixel;
            this.YShiftPixel = yshiftPixel;
        }

        /// <summary>
        /// Creates a TouchPadSettings instance with default values of (200x100) resolution and no shift.
        /// </summary>
        private static TouchPadSettings defaultConfiguration = new TouchPadSettings(200, 100, 0, 0);
        public static TouchPadSettings Default
        {
            get { return defaultConfiguration; }
        }

        /// <summary>
        /// Gets the X resolution of the touchpad surface
        /// </summary>
        public int XResolution { get; private set; }

        /// <summary>
        /// Gets the Y resolution of the touchpad surface
        /// </summary>
        public int YResolution { get; private set; }

        /// <summary>
        /// Gets the X offset of the origin point
        /// </summary>
        public int XShiftPixel { get; private set; }

        /// <summary>
        /// Gets the Y offset of the origin point
        /// </summary>
        public int YShiftPixel { get; private set; }
    }
}
