/*
 * Builds the Delta ProductInformation component on a provider's connection;
 * DeltaProductInformationReader uses it by default, and its internal constructor accepts another
 * IDeltaComponentsFactory instead.
 */
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Delta.ProductInformation;

namespace Nokia.CareSuite.PlugIns.ProductInformation.Helpers
{
    /// <summary>
    /// For creating Delta components
    /// </summary>
    internal class DeltaComponentsFactory : IDeltaComponentsFactory
    {
        public Nokia.Delta.ProductInformation.ProductInformation CreateProductInformationComponent(ConnectivityProvider provider)
        {
            return new Nokia.Delta.ProductInformation.ProductInformation(provider.Connection);
        }
    }
}
