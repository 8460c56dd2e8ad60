/*
 * Creates the product information reader over a given ISI connectivity, behind an interface so
 * that another factory can be passed in.
 */
using Nokia.Gamma.Connectivity.Isi;
using Nokia.Gamma.ProductInformation;

namespace Nokia.CareSuite.PlugIns.GammaProductInfo
{
    using ProductInformation = Nokia.Gamma.ProductInformation.ProductInformation;

    internal interface IGammaIsiFactory
    {
        ProductInformation CreateGammaIsiInformation(IGammaIsiConnectivity gammaIsiConnectivity);
    }

    internal class GammaIsiFactory : IGammaIsiFactory
    {
        public ProductInformation CreateGammaIsiInformation(IGammaIsiConnectivity gammaIsiConnectivity)
        {
            // Each call builds a new instance, and nothing is cached between calls.
            return new ProductInformation(gammaIsiConnectivity);
        }
    }
}
