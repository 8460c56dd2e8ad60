/*
 * Gives the online data packages dialog its dependencies: download path, download manager, data
 * package download, FiRe manager, current product type and application info.
 */
using Nokia.CareSuite.FiRe;

namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    public interface IWezenRecoveryOnlineDialogProvider
    {
        string GetDownloadPath();

        Nokia.CareSuite.DataPackages.DownloadManager.IDownloadManager GetDownloadManager();

        Nokia.CareSuite.PlugIns.DataPackageDownload.IDataPackageDownload GetDataPackageDownload();

        IFiReManager GetFiReManager();

        string GetCurrentProductType();

        Nokia.CareSuite.Applications.IApplicationInfo GetApplicationInfo();
    }
}
