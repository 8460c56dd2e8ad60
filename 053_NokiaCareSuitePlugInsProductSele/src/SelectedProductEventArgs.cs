#region Usings

using System;

#endregion

namespace Nokia.CareSuite.PlugIns.ProductSelection
{
    /// <summary>
    /// SelectedProductEventArgs
    /// </summary>
    public class SelectedProductEventArgs : EventArgs
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SelectedProductEventArgs class.
        /// </summary>
        /// <param name="productType">The product type value.</param>
        /// <param name="productName">The product name.</param>
        /// <param name="isProductTypeForced">isProductTypeForced value.</param>
        public SelectedProductEventArgs(string productType, string productName, bool isProductTypeForced)
        {
            ProductType = productType;
            ProductName = productName;
            IsProductTypeForced = isProductTypeForced;
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// Gets the product type.
        /// </summary>
        public string ProductType { get; private set; }

        /// <summary>
        /// Gets the product name.
        /// </summary>
        public string ProductName { get; private set; }

        /// <summary>
        /// Gets the isProductTypeForced value.
        /// </summary>
        public bool IsProductTypeForced { get; private set; }

        #endregion
    }
}
