namespace Nokia.CareSuite.PlugIns.ProductInfoPrimitives
{
    using System;
    using System.Drawing;

    /// <summary>
    /// Represents a single row of information read from a product, as shown in the Product Info screen.
    /// </summary>
    public class ProductInfoRow : IProductInfoRow
    {
        private readonly string key;

        private readonly string value;

        private readonly Exception error;

        private readonly Color foreColor;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInfoRow"/> class.
        /// </summary>
        /// <param name="key">The name of the value.</param>
        /// <param name="value">The value read.</param>
        /// <param name="error">The error that occurred while reading, if any.</param>
        /// <param name="foreColor">The color in which the row is displayed.</param>
        public ProductInfoRow(string key, string value, Exception error, Color foreColor)
        {
            this.key = key;
            this.value = value;
            this.error = error;
            this.foreColor = foreColor;
        }

        /// <summary>
        /// Gets the additional information about an error that occurred while reading.
        /// </summary>
        public Exception Error
        {
            get
            {
                return this.error;
            }
        }

        /// <summary>
        /// Gets the name of the value.
        /// </summary>
        public string Key
        {
            get
            {
                return this.key;
            }
        }

        /// <summary>
        /// Gets the value read.
        /// </summary>
        public string Value
        {
            get
            {
                return this.value;
            }
        }

        /// <summary>
        /// Gets the color in which the row is displayed.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return this.foreColor;
            }
        }
    }
}
