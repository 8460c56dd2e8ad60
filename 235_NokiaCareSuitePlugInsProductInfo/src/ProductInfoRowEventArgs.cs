namespace Nokia.CareSuite.PlugIns.ProductInfoPrimitives
{
    using System;

    /// <summary>
    /// Contains the row of product information that an event concerns.
    /// </summary>
    public class ProductInfoRowEventArgs : EventArgs
    {
        private readonly IProductInfoRow row;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInfoRowEventArgs"/> class.
        /// </summary>
        /// <param name="row">The row of product information.</param>
        public ProductInfoRowEventArgs(IProductInfoRow row)
        {
            this.row = row;
        }

        /// <summary>
        /// Gets the row of product information.
        /// </summary>
        public IProductInfoRow Row
        {
            get
            {
                return this.row;
            }
        }
    }
}
