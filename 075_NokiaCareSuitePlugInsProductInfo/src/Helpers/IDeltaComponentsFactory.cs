using Nokia.CareSuite.ProductAdaptation;
using Nokia.Delta.ProductInformation;

namespace Nokia.CareSuite.PlugIns.ProductInformation.Helpers
{
    /// <summary>
    /// For creating Delta components
    /// </summary>
    internal interface IDeltaComponentsFactory
    {
        /// <summary>
        /// Creates the product information component.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <returns>a delta object</returns>
        Nokia.Delta.ProductInformation.ProductInformation CreateProductInformationComponent(ConnectivityProvider provider);
    }
}
