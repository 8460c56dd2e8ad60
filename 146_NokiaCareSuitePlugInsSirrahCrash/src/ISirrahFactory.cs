/*
 * Declares how the device-information and x-files interfaces are obtained from one ISI
 * connectivity object, letting an implementation supply either.
 */
using Nokia.Sirrah.Connectivity.Isi;
using Nokia.Sirrah.Info;
using Nokia.Sirrah.Xfiles;

namespace Nokia.CareSuite.PlugIns.SirrahCrashFilesManager
{
    internal interface ISirrahFactory
    {
        ISirrahInfoIsi CreateSirrahIsiInformation(ISirrahIsiConnectivity sirrahIsiConnectivity);

        ISirrahXFiles CreateSirrahXFiles(ISirrahIsiConnectivity sirrahIsiConnectivity);
    }
}
