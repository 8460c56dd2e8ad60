using System;
using Nokia.CareSuite.CommunicationPorts;

namespace Nokia.CareSuite.PlugIns.SirrahRecovery.SirrahFactory
{
    /// <summary>
    /// Factory for Sirrah components; CLS noncompliant 
    /// </summary>
    [CLSCompliant(false)]
    public interface ISirrahComponentsFactory
    {
        /// <summary>
        /// Creates Sirrah ISI connectivity
        /// </summary>
        /// <param name="connection">connection</param>
        /// <returns>Sirrah isi connection</returns>
        [CLSCompliant(false)]
        Nokia.Sirrah.Connectivity.Isi.ISirrahIsiConnectivity CreateSirrahIsiConnectivity(Nokia.Fuse.Connection connection);
        /// <summary>
        /// Creates Sirrah AT connectivity
        /// </summary>
        /// <param name="connection">connection</param>
        /// <returns>Sirrah AT connection</returns>
        [CLSCompliant(false)]
        Nokia.Sirrah.Connectivity.At.ISirrahAtConnectivity CreateSirrahAtConnectivity(Nokia.Fuse.Connection connection);
        /// <summary>
        /// Creates Sirrah flash
        /// </summary>
        /// <param name="comPort">Com port</param>
        /// <returns>Sirrah flash</returns>
        [CLSCompliant(false)]
        Nokia.Sirrah.Flash.ISirrahFlash CreateSirrahFlash(int comPort);
        /// <summary>
        /// Creates Sirrah info
        /// </summary>
        /// <param name="sirrahIsiConnectivity">Sirrah isi connectivty</param>
        /// <returns>Sirrah info</returns>
        [CLSCompliant(false)]
        Nokia.Sirrah.Info.ISirrahInfoIsi CreateSirrahInfo(Nokia.Sirrah.Connectivity.Isi.ISirrahIsiConnectivity sirrahIsiConnectivity);
        /// <summary>
        /// Creates Sirrah Mode
        /// </summary>
        /// <param name="sirrahAtConnectivity">Sirrah AT connectivity</param>
        /// <returns>Sirrah Mode</returns>
        [CLSCompliant(false)]
        Nokia.Sirrah.Mode.ISirrahMode CreateSirrahMode(Nokia.Sirrah.Connectivity.At.ISirrahAtConnectivity sirrahAtConnectivity);
        /// <summary>
        /// Creates comport scanner
        /// </summary>
        /// <returns>Comport scanner</returns>
        Nokia.CareSuite.PlugIns.SirrahRecovery.RecoveryDialog.ComPortScanner CreateComPortScanner();
    }
}
