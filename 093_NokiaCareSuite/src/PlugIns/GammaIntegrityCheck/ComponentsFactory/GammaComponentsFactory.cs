/*
 * Implements IGammaComponentsFactory by building a new Flash or ProductInformation on each call,
 * so the integrity-check model gets these objects through an interface instead of constructing
 * them itself.
 */
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Gamma.Flash;
using Nokia.Gamma.ProductInformation;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck.ComponentsFactory
{
    internal class GammaComponentsFactory : IGammaComponentsFactory
    {
        #region IGammaComponentsFactory Members

        public Flash CreateGammaFlash()
        {
            return new Flash();
        }

        public ProductInformation CreateGammaIsiInformation(Nokia.Gamma.Connectivity.Isi.IGammaIsiConnectivity gammaIsiConnectivity)
        {
            return new ProductInformation(gammaIsiConnectivity);
        }

        #endregion
    }
}
