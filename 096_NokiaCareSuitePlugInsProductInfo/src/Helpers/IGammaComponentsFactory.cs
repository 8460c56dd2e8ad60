/*
 * Abstracts creating a Gamma ProductInformation component from an IGammaIsi, so the reader's
 * factory can be swapped.
 */
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Gamma.ProductInformation;

namespace Nokia.CareSuite.PlugIns.ProductInformation.Helpers
{
    internal interface IGammaComponentsFactory
    {
        Nokia.Gamma.ProductInformation.ProductInformation CreateProductInformationComponent(IGammaIsi gamma);
    }
}
