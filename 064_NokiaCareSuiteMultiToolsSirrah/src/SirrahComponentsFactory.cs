/*
 * A thin factory around the Sirrah library's component constructors. `MultiSirrah` receives an
 * instance through its internal constructor and calls only the ISI and AT methods.
 */
using Nokia.Fuse;
using Nokia.Sirrah;
using Nokia.Sirrah.Connectivity.At;
using Nokia.Sirrah.Connectivity.Isi;
using Nokia.Sirrah.Flash;
using Nokia.Sirrah.Info;
using Nokia.Sirrah.Mode;

namespace Nokia.CareSuite.MultiTools.Sirrah
{
    public class SirrahComponentsFactory : ISirrahComponentsFactory
    {
        public ISirrahIsiConnectivity CreateSirrahIsiConnectivity(IConnection connection)
        {
            // The given `IConnection` must be a concrete `Connection`, or the cast throws
            // `InvalidCastException`.
            return new SirrahIsiConnectivity((Connection) connection);
        }

        public ISirrahAtConnectivity CreateSirrahAtConnectivity(IConnection connection)
        {
            return new SirrahAtConnectivity((Connection) connection);
        }

        /// <summary>
        /// Flashing is addressed by COM port number rather than by a connection.
        /// </summary>
        public ISirrahFlash CreateSirrahFlash(int comPort)
        {
            return SirrahFlash.CreateInstance(comPort);
        }

        public ISirrahInfoIsi CreateSirrahInfo(ISirrahIsiConnectivity sirrahIsiConnectivity)
        {
            return SirrahInfo.CreateInstance(sirrahIsiConnectivity);
        }

        public ISirrahMode CreateSirrahMode(ISirrahAtConnectivity sirrahAtConnectivity)
        {
            return SirrahMode.CreateInstance(sirrahAtConnectivity);
        }
    }
}
