/*
 * Builds a Gamma Mode object from an ISI connectivity behind an interface, so
 * GammaProductModeState can be given another implementation through its internal constructor.
 */
using Nokia.Gamma.Connectivity.Isi;
using Nokia.Gamma.Mode;

namespace Nokia.CareSuite.PlugIns.GammaProductMode
{
    internal interface IGammaComponentsFactory
    {
        Mode CreateInstanceGammaMode(IGammaIsiConnectivity gammaIsiConnectivity);
    }
    
    internal class GammaComponentsFactory : IGammaComponentsFactory
    {
        public Mode CreateInstanceGammaMode(IGammaIsiConnectivity gammaIsiConnectivity)
        {
            return new Mode(gammaIsiConnectivity);
        }
    }
}
