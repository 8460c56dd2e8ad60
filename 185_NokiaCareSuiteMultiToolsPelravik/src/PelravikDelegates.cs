using Nokia.Pelravik.Connectivity.FuseAdaptation;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Ncsd;
using Nokia.Packages.VariantPackage.DataPackage20;
using FuseLib;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    /// <summary>
    /// Delegate for creating PelravikFuseConnection instances.
    /// </summary>
    /// <param name="connection">Fuse connection object.</param>
    /// <returns>PelravikFuseConnection instance.</returns>
    internal delegate IPelravikFuseConnection CreatePelravikConnectionDelegate(DtlConnection connection);

    /// <summary>
    /// Delegate for version comparison.
    /// </summary>
    /// <param name="soft1">First version entry.</param>
    /// <param name="soft2">Second version entry.</param>
    /// <returns>The result of comparison.</returns>
    internal delegate SwVersionComparisonResult CompareSoftwareVersionsDelegate(string soft1, string soft2);

    /// <summary>
    /// Delegate for creating PelravikNcsd instances.
    /// </summary>
    /// <param name="connection">Pelravik connection object.</param>
    /// <returns>PelravikNcsd instance.</returns>
    internal delegate IPelravikNcsd CreatePelravikInformationDelegate(IPelravikConnection connection);
}
