namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    /// <summary>
    /// DPI class representing dot-per-inch with horizontal and vertical axes.
    /// </summary>
    public class Dpi {

        private static readonly Dpi DefaultDpi = new Dpi(600, 600);

        /// <summary>
        /// Initializes a new instance of the <see cref="Dpi"/> class.
        /// </summary>
        /// <param name="horizontal">The horizontal DPI.</param>
        /// <param name="vertical">The vertical DPI.</param>
        public Dpi(int horizontal, int vertical) {
            Horizontal = horizontal;
            Vertical = vertical;
        }

        /// <summary>
        /// Gets the default DPI of 600 horizontally and 600 vertically.
        /// </summary>
        public static Dpi Dpi600By600 {
            get { return DefaultDpi; }
        }

        /// <summary>
        /// Gets the horizontal.
        /// </summary>
        public int Horizontal { get; private set; }

        /// <summary>
        /// Gets the vertical.
        /// </summary>
        public int Vertical { get; private set; }
    }
}
