namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    /// <summary>
    /// Representation of the touchpad settings.
    /// </summary>
    internal class TouchpadSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TouchpadSettings" /> class.
        /// </summary>
        /// <param name="horizontalResolution">The horizontal resolution.</param>
        /// <param name="verticalResolution">The vertical resolution.</param>
        /// <param name="horizontalShiftPixel">The horizontal shift pixel.</param>
        /// <param name="verticalShiftPixel">The vertical shift pixel.</param>
        /// <param name="sosServer">If set to <c>true</c> SOS server instead of Phonet.</param>
        public TouchpadSettings(int horizontalResolution, int verticalResolution, int horizontalShiftPixel, int verticalShiftPixel, bool sosServer)
        {
            // Shift-based layout: raw coordinates are scaled by a right shift, and the range spans
            // 0 to the resolution.
            this.XResolution = horizontalResolution;
            this.YResolution = verticalResolution;
            this.XShiftPixel = horizontalShiftPixel;
            this.YShiftPixel = verticalShiftPixel;
            // The range is set here even though shift calculation does not use it, so
            // TouchPerPixel always yields 1 for this constructor.
            this.MinimumX = 0;
            this.MaximumX = horizontalResolution;
            this.MinimumY = 0;
            this.MaximumY = verticalResolution;
            this.CalculationType = CoordinatesCalculationType.UseShift;
            this.SosServer = sosServer;
            this.OldImplementation = false;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TouchpadSettings" /> class.
        /// </summary>
        /// <param name="horizontalResolution">The horizontal resolution.</param>
        /// <param name="verticalResolution">The vertical resolution.</param>
        /// <param name="minimumX">The minimum x.</param>
        /// <param name="maximumX">The maximum x.</param>
        /// <param name="minimumY">The minimum y.</param>
        /// <param name="maximumY">The maximum y.</param>
        /// <param name="oldImplementation">If set to <c>true</c> using old implementation for touchpad.</param>
        public TouchpadSettings(int horizontalResolution, int verticalResolution, int minimumX, int maximumX, int minimumY, int maximumY, bool oldImplementation = false)
        {
            // Range-based layout: raw coordinates between the minimum and maximum are scaled
            // linearly onto the resolution.
            this.XResolution = horizontalResolution;
            this.YResolution = verticalResolution;
            // Zero shifts are kept because the shift path is not taken for this calculation type.
            this.XShiftPixel = 0;
            this.YShiftPixel = 0;
            this.MinimumX = minimumX;
            this.MaximumX = maximumX;
            this.MinimumY = minimumY;
            this.MaximumY = maximumY;
            this.CalculationType = CoordinatesCalculationType.UseTouchPerPixel;
            this.OldImplementation = oldImplementation;
            // Range-based settings always use the Phonet resource.
            this.SosServer = false;
        }

        /// <summary>
        /// Gets the type of the calculation.
        /// </summary>
        /// <value>The type of the calculation.</value>
        public CoordinatesCalculationType CalculationType { get; private set; }

        /// <summary>
        /// Gets the X resolution.
        /// </summary>
        /// <value>The X resolution.</value>
        public int XResolution { get; private set; }

        /// <summary>
        /// Gets the Y resolution.
        /// </summary>
        /// <value>The Y resolution.</value>
        public int YResolution { get; private set; }

        /// <summary>
        /// Gets the X shift pixel.
        /// </summary>
        /// <value>The X shift pixel.</value>
        public int XShiftPixel { get; private set; }

        /// <summary>
        /// Gets the Y shift pixel.
        /// </summary>
        /// <value>The Y shift pixel.</value>
        public int YShiftPixel { get; private set; }

        /// <summary>
        /// Gets or sets the minimum x.
        /// </summary>
        /// <value>The minimum x.</value>
        public int MinimumX { get; set; }

        /// <summary>
        /// Gets or sets the maximum x.
        /// </summary>
        /// <value>The maximum x.</value>
        public int MaximumX { get; set; }

        /// <summary>
        /// Gets or sets the minimum y.
        /// </summary>
        /// <value>The minimum y.</value>
        public int MinimumY { get; set; }

        /// <summary>
        /// Gets or sets the maximum y.
        /// </summary>
        /// <value>The maximum y.</value>
        public int MaximumY { get; set; }

        /// <summary>
        /// Gets the touch per pixel for X axis.
        /// </summary>
        /// <value>The touch per pixel for X axis.</value>
        public decimal TouchPerPixelX
        {
            // Raw units per screen pixel; for example a range of 0 to 4096 over 1024 pixels gives
            // 4. A zero resolution makes the division throw.
            get { return (decimal)(this.MaximumX - this.MinimumX) / (decimal)this.XResolution; }
        }

        /// <summary>
        /// Gets the touch per pixel for Y axis.
        /// </summary>
        /// <value>The touch per pixel for Y axis.</value>
        public decimal TouchPerPixelY
        {
            // Same as the X axis; for example 0 to 3200 over 800 pixels gives 4.
            get { return (decimal)(this.MaximumY - this.MinimumY) / (decimal)this.YResolution; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether use SOS server.
        /// </summary>
        /// <value>Indicating whether use SOS server.</value>
        public bool SosServer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether use old implementation of touchpad for devices like Aurea and Cameo.
        /// </summary>
        /// <value>[True] if use old implementation of touchpad for devices like Aurea and Cameo, otherwise [false].</value>
        public bool OldImplementation { get; set; }
    }
}
