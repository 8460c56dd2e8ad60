namespace Nokia.CareSuite.PlugIns.ProductInfoPrimitives
{
    using System;

    /// <summary>
    /// Contains propertis for product information changed event.
    /// </summary>
    public class ProductInformationEventArgs : EventArgs
    {
        #region Fields

        private readonly string sectionName;

        private readonly ProductInformationItem productInformationItem;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInformationEventArgs"/> class.
        /// </summary>
        /// <param name="sectionName">Section name where product information is changed.</param>
        /// <param name="productInformationItem">Product information item.</param>
        public ProductInformationEventArgs(string sectionName, ProductInformationItem productInformationItem)
        {
            if (productInformationItem == null)
            {
                throw new ArgumentNullException("productInformationItem");
            }

            this.sectionName = sectionName;
            this.productInformationItem = productInformationItem;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the section name.
        /// </summary>
        public string SectionName
        {
            get
            {
                return this.sectionName;
            }
        }

        /// <summary>
        /// Gets the product information.
        /// </summary>
        public ProductInformationItem ProductInformationItem
        {
            get
            {
                return this.productInformationItem;
            }
        }
        #endregion
    }
}
