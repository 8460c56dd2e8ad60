/*
 * Creates the Sirrah library objects that the refurbish model and dialog use.
 */
using Nokia.Fuse;
using Nokia.Sirrah.Connectivity.At;
using Nokia.Sirrah.Connectivity.Isi;
using Nokia.Sirrah.Flash;
using Nokia.Sirrah.Info;
using Nokia.Sirrah.Mode;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    public interface ISirrahComponentsFactory
    {
        ISirrahIsiConnectivity CreateSirrahIsiConnectivity(Connection connection);

        ISirrahAtConnectivity CreateSirrahAtConnectivity(Connection connection);

        ISirrahFlash CreateSirrahFlash(int comPort);

        ISirrahInfoIsi CreateSirrahInfo(ISirrahIsiConnectivity sirrahIsiConnectivity);

        ISirrahMode CreateSirrahMode(ISirrahAtConnectivity sirrahAtConnectivity);
    }
}
