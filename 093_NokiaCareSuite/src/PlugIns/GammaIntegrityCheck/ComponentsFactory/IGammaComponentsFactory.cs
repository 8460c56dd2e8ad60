using Nokia.Gamma.Connectivity.Isi;
using Nokia.Gamma.Flash;
using Nokia.Gamma.ProductInformation;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck.ComponentsFactory
{
    /// <summary>
    /// Factory for creating Castor components.
    /// </summary>
    [System.CLSCompliant(false)]
    public interface IGammaComponentsFactory
    {
        /// <summary>
        /// Creates the gamma flash.
        /// </summary>
        /// <returns></returns>
    [System.CLSCompliant(false)]
        Flash CreateGammaFlash();

        /// <summary>
        /// Creates the information about Gamma device.
        /// </summary>
        /// <param name="gammaIsiConnectivity">
        /// The Isi Connectivity.
        /// </param>
        /// <returns></returns>
        ProductInformation CreateGammaIsiInformation(IGammaIsiConnectivity gammaIsiConnectivity);
    }
}
