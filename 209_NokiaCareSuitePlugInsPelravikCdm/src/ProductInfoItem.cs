using System;

namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    /// <summary>
    /// A product information item
    /// </summary>
    public sealed class ProductInfoItem
    {
        /// <summary>
        /// Initializes a new instance of the ProductInfoItem class.
        /// </summary>
        /// <param name="name">The product information name.</param>
        /// <param name="value">The value of the product information.</param>
        /// <param name="error">The error (if any) encountered when obtaining the information.</param>
        public ProductInfoItem(string name, string value, Exception error)
        {
            this.Name = name;
            this.Value = value;
            this.Error = error;
        }

        /// <summary>
        /// Gets the name of the product information.
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the value of the product information.
        /// </summary>
        public string Value
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the error (if any) encountered when obtaining the information.
        /// </summary>
        public Exception Error
        {
            get;
            private set;
        }
    }
}
