/*
 * Creates the Sirrah device components behind ISirrahComponentsFactory, so callers such as
 * ReportDataProvider get them through the interface. Connectivity objects wrap a Connection. Info
 * and mode components are built over an ISI or an AT connectivity, so the matching connectivity
 * must exist first. Flash is opened from a COM port number.
 */
using Nokia.Fuse;
using Nokia.Sirrah.Connectivity.At;
using Nokia.Sirrah.Connectivity.Isi;
using Nokia.Sirrah.Flash;
using Nokia.Sirrah.Info;
using Nokia.Sirrah.Mode;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    internal class SirrahComponentsFactory : ISirrahComponentsFactory
    {
        public ISirrahIsiConnectivity CreateSirrahIsiConnectivity(Connection connection)
        {
            return new SirrahIsiConnectivity(connection);
        }

        public ISirrahAtConnectivity CreateSirrahAtConnectivity(Connection connection)
        {
            return new SirrahAtConnectivity(connection);
        }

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
