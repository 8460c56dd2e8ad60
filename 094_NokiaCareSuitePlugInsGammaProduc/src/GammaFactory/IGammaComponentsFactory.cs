/*
 * Declares the factory that builds the Gamma connectivity, flash, product information and mode
 * objects, so callers can receive them through an interface instead of constructing them directly.
 * The product information and mode creators each take the IGammaIsiConnectivity that
 * CreateGammaIsiConnectivity returns, so a caller builds the connectivity for a Connection first
 * and then passes it on.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nokia.Fuse;
using Nokia.Gamma.Connectivity.Isi;
using Nokia.Gamma.Flash;
using Nokia.Gamma.Mode;
using Nokia.Gamma.ProductInformation;

namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange.GammaFactory
{
    [CLSCompliant(false)]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Needed for testability")]
    public interface IGammaComponentsFactory
    {
        [CLSCompliant(false)]
        IGammaIsiConnectivity CreateGammaIsiConnectivity(Connection connection);

        [CLSCompliant(false)]
        Flash CreateGammaFlash();

        [CLSCompliant(false)]
        ProductInformation CreateGammaInfo(IGammaIsiConnectivity gammaIsiConnectivity);

        [CLSCompliant(false)]
        Mode CreateGammaMode(IGammaIsiConnectivity gammaIsiConnectivity);
    }
}
