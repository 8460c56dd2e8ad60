namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    /// <summary>
    /// This class contains type label printing settings.
    /// </summary>
    public class TypeLabelPrintingSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TypeLabelPrintingSettings"/> class.
        /// </summary>
        /// <param name="offsetX">The X offset of a type label.</param>
        /// <param name="offsetY">The Y offset of a type label.</param>
        /// <param name="multiplier">The number of printed type labels.</param>
        public TypeLabelPrintingSettings(int offsetX, int offsetY, int multiplier)
        {
            // Offsets are kept unchecked and passed to the printer as they are, so negative values
            // are allowed through.
            OffsetX = offsetX;
            OffsetY = offsetY;
            // Used as the copy count when printing, and zero or negative values are not rejected
            // here.
            Multiplier = multiplier;
        }

        /// <summary>
        /// Gets the <see cref="OffsetX" /> object. 
        /// Gets the X offset of a type label.
        /// </summary>
        public int OffsetX { get; private set; }

        /// <summary>
        /// Gets the <see cref="OffsetY" /> object. 
        /// Gets the Y offset of a type label.
        /// </summary>
        public int OffsetY { get; private set; }

        /// <summary>
        /// Gets the <see cref="Multiplier"/> object. 
        /// Gets the number of printed type labels.
        /// </summary>
        public int Multiplier { get; private set; }
    }
}
