using Nokia.CareSuite.PlugIns.ProductInformation.Helpers;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Gamma.ProductInformation;

namespace Nokia.CareSuite.PlugIns.ProductInformation.Helpers
{
    /// <summary>
    /// Factory used for creating objects available only in Gamma; 
    /// Wrapper on Gamma component constructors implementing IGammaComponentsFactory interface
    /// Used for Dependency Inversion SOLID principle
    /// </summary>
    internal class GammaComponentsFactory : IGammaComponentsFactory
    {
        public Nokia.Gamma.ProductInformation.ProductInformation CreateProductInformationComponent(IGammaIsi gamma)
        {
            // The component is built from the connection each time, so it never outlives the ISI
            // connectivity it was given.
            return new Nokia.Gamma.ProductInformation.ProductInformation(gamma.GetIsiConnectivity());
        }
    }
}
