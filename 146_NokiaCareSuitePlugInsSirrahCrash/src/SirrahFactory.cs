/*
 * Supplies the device-information and x-files interfaces through the Sirrah libraries' static
 * CreateInstance methods, passing the ISI connectivity on unchanged. The factory keeps no state.
 */
using Nokia.Sirrah.Connectivity.Isi;
using Nokia.Sirrah.Info;
using Nokia.Sirrah.Xfiles;

namespace Nokia.CareSuite.PlugIns.SirrahCrashFilesManager
{
    internal class SirrahFactory : ISirrahFactory
    {
        public ISirrahInfoIsi CreateSirrahIsiInformation(ISirrahIsiConnectivity sirrahIsiConnectivity)
        {
            return SirrahInfo.CreateInstance(sirrahIsiConnectivity);
        }

        public ISirrahXFiles CreateSirrahXFiles(ISirrahIsiConnectivity sirrahIsiConnectivity)
        {
            return SirrahXFiles.CreateInstance(sirrahIsiConnectivity);
        }
    }
}
