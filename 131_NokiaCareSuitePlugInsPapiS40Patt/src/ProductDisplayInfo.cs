namespace Nokia.CareSuite.PlugIns.PapiS40PatternTest
{
    /// <summary>
    /// Entity class representing a single product display information.
    /// </summary>
    public sealed class ProductDisplayInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductDisplayInfo" /> class.
        /// </summary>
        /// <param name="displayId">The display identifier.</param>
        /// <param name="displayWidth">Width of the display.</param>
        /// <param name="displayHeight">Height of the display.</param>
        public ProductDisplayInfo(int displayId, int displayWidth, int displayHeight)
        {
            // The values are stored without validation; only Id is used, as the display count and
            // number.
            this.Id = displayId;
            this.Width = displayWidth;
            this.Height = displayHeight;
        }

        /// <summary>
        /// Gets the display identifier.
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Gets the width of the display.
        /// </summary>
        public int Width { get; private set; }

        /// <summary>
        /// Gets the height of the display.
        /// </summary>
        public int Height { get; private set; }
    }
}
