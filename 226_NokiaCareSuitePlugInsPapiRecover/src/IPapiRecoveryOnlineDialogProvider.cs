/*
 * Declares what the online data packages dialog receives: a download path, the download and FiRe
 * services, product type and application info.
 */
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.PlugIns.DataPackageDownload;

namespace Nokia.CareSuite.PlugIns.PapiRecovery
{
    public interface IPapiRecoveryOnlineDialogProvider
    {
        string GetDownloadPath();

        IDataPackageDownload GetDataPackageDownload();

        IFiReManager GetFiReManager();

        string GetCurrentProductType();

        IApplicationInfo GetApplicationInfo();
    }
}
