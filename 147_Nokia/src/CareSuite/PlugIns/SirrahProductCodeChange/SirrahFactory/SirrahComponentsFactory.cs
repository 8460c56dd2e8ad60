using Nokia.Fuse;
using Nokia.Sirrah.Connectivity.At;
using Nokia.Sirrah.Connectivity.Isi;
using Nokia.Sirrah.Flash;
using Nokia.Sirrah.Info;
using Nokia.Sirrah.Mode;
using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.ProductCodeChangeDialog;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.SirrahFactory
{
    /// <summary>
    /// Represents a sirrah component factory.
    /// </summary>
    internal class SirrahComponentsFactory : ISirrahComponentsFactory
    {
        /// <summary>
        /// Creates sirrah isi connectivity.
        /// </summary>
        /// <param name="connection">connection</param>
        /// <returns>sirrah isi connectivity</returns>
        public ISirrahIsiConnectivity CreateSirrahIsiConnectivity(Connection connection)
        {
            return new SirrahIsiConnectivity(connection);
        }

        /// <summary>
        /// Creates sirrah at connectivity.
        /// </summary>
        /// <param name="connection">connection</param>
        /// <returns>sirrah at connectivity</returns>
        public ISirrahAtConnectivity CreateSirrahAtConnectivity(Connection connection)
        {
            return new SirrahAtConnectivity(connection);
        }

        /// <summary>
        /// Creates sirrah flash.
        /// </summary>
        /// <param name="comPort">com port</param>
        /// <returns>sirrah flash</returns>
        public ISirrahFlash CreateSirrahFlash(int comPort)
        {
            return SirrahFlash.CreateInstance(comPort);
        }

        /// <summary>
        /// Creates sirrah info.
        /// </summary>
        /// <param name="sirrahIsiConnectivity">sirrah isi connectivity</param>
        /// <returns>sirrah info</returns>
        public ISirrahInfoIsi CreateSirrahInfo(ISirrahIsiConnectivity sirrahIsiConnectivity)
        {
            return SirrahInfo.CreateInstance(sirrahIsiConnectivity);
        }

        /// <summary>
        /// Creates sirrah mode.
        /// </summary>
        /// <param name="sirrahAtConnectivity">sirrah at connectivity</param>
        /// <returns>sirrah mode</returns>
        public ISirrahMode CreateSirrahMode(ISirrahAtConnectivity sirrahAtConnectivity)
        {
            return SirrahMode.CreateInstance(sirrahAtConnectivity);
        }

        /// <summary>
        /// Creates COM port scanner.
        /// </summary>
        /// <returns>COM port scanner.</returns>
        public ComPortScanner CreateComPortScanner()
        {
            return new ComPortScanner();
        }
    }
}
