/*
 * Downloads data packages through the download manager, to the folder that the preferences name,
 * with the repository client of the FiRe plug-in.
 */
namespace Nokia.CareSuite.PlugIns.DataPackageDownload
{
    using Nokia.CareSuite.DataPackages.DownloadManager;
    using Nokia.CareSuite.PlugIns.FiRe;
    using Nokia.CareSuite.Preferences;

    /// <summary>
    /// Downloads data packages.
    /// </summary>
    public sealed class DataPackageDownload : IDataPackageDownload
    {
        private readonly IDownloadManager downloadManager;
        private readonly IPreferences preferences;
        private readonly IFiRe fire;

        public DataPackageDownload(IDownloadManager downloadManager, IPreferences preferences, IFiRe fire)
        {
            this.downloadManager = downloadManager;
            this.preferences = preferences;
            this.fire = fire;
        }
    }
}
