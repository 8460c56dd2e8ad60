/*
 * Declares the factory the product information reader uses to build its info component.
 */
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.ProductInformation.Helpers
{
    internal interface ISirrahComponentsFactory
    {
        Nokia.Sirrah.Info.ISirrahInfo CreateProductInformationComponent(ISirrahIsi sirrah);
    }
}
