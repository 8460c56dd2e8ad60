namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    /// <summary>
    /// Touchpad layout of a product: the screen resolution and how a raw touch coordinate becomes a
    /// pixel, by a right shift (the layout of the data package's product configuration) or by
    /// scaling the raw range onto the resolution (the known S40 layouts).
    /// </summary>
    internal class TouchpadSettings
    {
        private readonly int maximumX;
        private readonly int maximumY;

        /// <summary>
        /// Initializes a new instance of the <see cref="TouchpadSettings"/> class with a shift-based layout.
        /// </summary>
        public TouchpadSettings(int horizontalResolution, int verticalResolution, int horizontalShiftPixel, int verticalShiftPixel)
        {
            this.XResolution = horizontalResolution;
            this.YResolution = verticalResolution;
            this.XShiftPixel = horizontalShiftPixel;
            this.YShiftPixel = verticalShiftPixel;
            this.CalculationType = CoordinatesCalculationType.UseShift;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TouchpadSettings"/> class with a range-based layout.
        /// </summary>
        public TouchpadSettings(int horizontalResolution, int verticalResolution, int minimumX, int maximumX, int minimumY, int maximumY)
        {
            this.XResolution = horizontalResolution;
            this.YResolution = verticalResolution;
            this.MinimumX = minimumX;
            this.maximumX = maximumX;
            this.MinimumY = minimumY;
            this.maximumY = maximumY;
            this.CalculationType = CoordinatesCalculationType.UseTouchPerPixel;
        }

        public CoordinatesCalculationType CalculationType { get; private set; }

        public int XResolution { get; private set; }

        public int YResolution { get; private set; }

        public int XShiftPixel { get; private set; }

        public int YShiftPixel { get; private set; }

        public int MinimumX { get; private set; }

        public int MinimumY { get; private set; }

        /// <summary>
        /// Gets the raw touch units per pixel of the X axis.
        /// </summary>
        public decimal TouchPerPixelX
        {
            get { return (decimal)(this.maximumX - this.MinimumX) / this.XResolution; }
        }

        /// <summary>
        /// Gets the raw touch units per pixel of the Y axis.
        /// </summary>
        public decimal TouchPerPixelY
        {
            get { return (decimal)(this.maximumY - this.MinimumY) / this.YResolution; }
        }
    }
}
