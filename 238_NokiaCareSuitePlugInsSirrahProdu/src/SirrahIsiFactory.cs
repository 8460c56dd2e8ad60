/*
 * Wraps creation of a Sirrah info reader from an ISI connectivity object behind an interface, so
 * holders of the interface never call SirrahInfo.CreateInstance directly.
 */
using Nokia.Sirrah.Connectivity.Isi;
using Nokia.Sirrah.Info;

namespace Nokia.CareSuite.PlugIns.SirrahProductInfo
{
    // This interface enables factory injection
    interface ISirrahIsiFactory
    {
        ISirrahInfo CreateSirrahIsiInformation(ISirrahIsiConnectivity sirrahIsiConnectivity);
    }

    class SirrahIsiFactory : ISirrahIsiFactory
    {
        public ISirrahInfo CreateSirrahIsiInformation(ISirrahIsiConnectivity sirrahIsiConnectivity)
        {
            // Nothing is cached here, so every call goes through to CreateInstance.
            return SirrahInfo.CreateInstance(sirrahIsiConnectivity);
        }
    }
}
