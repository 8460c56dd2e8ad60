/*
 * Holds a touchpad resolution and pixel shift that are set only by the constructor, because the
 * setters are private.
 */
namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Touchpad
{
    public class TouchpadSettings
    {
        public TouchpadSettings( int resolutionX, int resolutionY, int shiftPixelX, int shiftPixelY )
        {
            XResolution = resolutionX; 
            YResolution = resolutionY; 
            XShiftPixel = shiftPixelX; 
            YShiftPixel = shiftPixelY;
        }

        /// <summary>
        /// A single shared instance, 200 by 100 with no shift; it can be shared because no member
        /// can change it.
        /// </summary>
        private static TouchpadSettings @default = new TouchpadSettings( 200, 100, 0, 0 );

        public static TouchpadSettings Default { get { return @default; } }

        public int XResolution { get; private set; }
        public int YResolution { get; private set; }
        public int XShiftPixel { get; private set; }
        public int YShiftPixel { get; private set; }
    }
}
