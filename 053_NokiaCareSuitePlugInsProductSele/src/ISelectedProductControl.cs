namespace Nokia.CareSuite.PlugIns.ProductSelection
{
    /// <summary>
    /// ISelectedProductControl interface containing methods used by an actual control.
    /// </summary>
    public interface ISelectedProductControl : ISelectedProduct
    {
        #region Public methods
        
        /// <summary>
        /// Method used for product refresh
        /// </summary>
        void ScanProduct();
        
        /// <summary>
        /// Method that opens the configuration for the provided product
        /// </summary>
        /// <param name="productType">product type</param>
        /// <param name="productName">product name</param>
        void OpenProduct(string productType, string productName);

        /// <summary>
        /// Method used to close the configuration for a product
        /// </summary>
        void CloseProduct();
        
        #endregion
    }
}
