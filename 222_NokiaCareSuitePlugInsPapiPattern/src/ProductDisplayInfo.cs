namespace Nokia.CareSuite.PlugIns.PapiPatternTest
{
    /// <summary>
    /// Information of display height, width and id.
    /// </summary>
    public sealed class ProductDisplayInfo
    {
        /// <summary>
        /// Gets physical height of the product display in pixels.
        /// </summary>
        public int Height { get; private set; }

        /// <summary>
        /// Gets physical width of the product display in pixels.
        /// </summary>
        public int Width { get; private set; }

        /// <summary>
        /// Gets ID of the product display.
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ProductDisplayInfo class.
        /// </summary>
        /// <param name="displayId">Display id.</param>
        /// <param name="displayWidth">Display width.</param>
        /// <param name="displayHeight">Display height.</param>
        public ProductDisplayInfo(int displayId, int displayWidth, int displayHeight)
        {
            this.Id = displayId;
            this.Width = displayWidth;
            this.Height = displayHeight;
        }
    }
}
