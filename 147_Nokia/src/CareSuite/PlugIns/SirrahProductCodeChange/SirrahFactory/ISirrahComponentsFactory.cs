using Nokia.Fuse;
using Nokia.Sirrah.Connectivity.At;
using Nokia.Sirrah.Connectivity.Isi;
using Nokia.Sirrah.Flash;
using Nokia.Sirrah.Info;
using Nokia.Sirrah.Mode;
using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.ProductCodeChangeDialog;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.SirrahFactory
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Factory for initialization components provided by Sirrah.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1040:AvoidEmptyInterfaces",
        Justification = "Just marks Components Factory",
        Scope = "type",
        Target =
            "Nokia.CareSuite.PlugIns.SirrahProductCodeChange.SirrahFactory" +
            ".ISirrahComponentsFactory")]
    [CLSCompliant(false)]
    public interface ISirrahComponentsFactory
    {
        /// <summary>
        /// Creates Isi connectivity component
        /// </summary>
        /// <param name="connection">Used connection.</param>
        /// <returns>Returns the newly created Isi connectivity component.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1719:ParameterNamesShouldNotMatchMemberNames",
            Justification = "Name doesn't match.")]
        [CLSCompliant(false)]
        ISirrahIsiConnectivity CreateSirrahIsiConnectivity(Connection connection);

        /// <summary>
        /// Creates At command connectivity component
        /// </summary>
        /// <param name="connection">Used connection.</param>
        /// <returns>
        /// Returns the newly created At command connectivity component.
        /// </returns>
        [CLSCompliant(false)]
        ISirrahAtConnectivity CreateSirrahAtConnectivity(Connection connection);

        /// <summary>
        /// Creates Sirrah flash component.
        /// </summary>
        /// <param name="comPort">Used Com port.</param>
        /// <returns>Returns the newly created flash component.</returns>
        [CLSCompliant(false)]
        ISirrahFlash CreateSirrahFlash(int comPort);

        /// <summary>
        /// Creates Sirrah info component.
        /// </summary>
        /// <param name="sirrahIsiConnectivity">Used Isi connectivity.</param>
        /// <returns>Returns the newly created info component.</returns>
        [CLSCompliant(false)]
        ISirrahInfoIsi CreateSirrahInfo(ISirrahIsiConnectivity sirrahIsiConnectivity);

        /// <summary>
        /// Creates Sirrah mode component.
        /// </summary>
        /// <param name="sirrahAtConnectivity">Used At command connectivity.</param>
        /// <returns>Returns the newly created mode component.</returns>
        [CLSCompliant(false)]
        ISirrahMode CreateSirrahMode(ISirrahAtConnectivity sirrahAtConnectivity);       

        /// <summary>
        /// Creates com port scanner.
        /// </summary>
        /// <returns>Returns the newly created com port scanner.</returns>
        ComPortScanner CreateComPortScanner();
    }
}
