/*
 * Downloads data packages through the download manager, to the folder that the preferences name,
 * with the repository client of the FiRe plug-in.
 */
namespace Nokia.CareSuite.PlugIns.DataPackageDownload
{
    using System;
    using System.IO;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.DataPackages.DownloadManager;
    using Nokia.CareSuite.PlugIns.FiRe;
    using Nokia.CareSuite.Preferences;

    /// <summary>
    /// Downloads data packages: the variant package of a data package goes through the download
    /// manager into the data packages download folder, and the download's progress and outcome are
    /// passed on. A data package whose packing list is already on the disk completes at once.
    /// </summary>
    public sealed class DataPackageDownload : IDataPackageDownload
    {
        private const string DataPackageDownloadPathPreferenceName = "DataPackagesDownloadPath";

        private readonly object syncRoot = new object();

        private readonly IDownloadManager downloadManager;

        private readonly IPreferences preferences;

        private readonly IFiRe fire;

        private DownloadTask currentTask;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataPackageDownload"/> class.
        /// </summary>
        /// <param name="downloadManager">The download manager.</param>
        /// <param name="preferences">The preferences.</param>
        /// <param name="fire">The firmware repository access.</param>
        public DataPackageDownload(IDownloadManager downloadManager, IPreferences preferences, IFiRe fire)
        {
            this.downloadManager = downloadManager;
            this.preferences = preferences;
            this.fire = fire;
            this.DataPackageChecker = new DataPackageChecker();

            this.downloadManager.DownloadProgressChanged += this.HandleDownloadManagerDownloadProgressChanged;
            this.downloadManager.DownloadCompleted += this.HandleDownloadManagerDownloadCompleted;
        }

        /// <summary>
        /// Occurs when the download has completed, failed or was canceled.
        /// </summary>
        public event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadVariantPackageCompleted;

        /// <summary>
        /// Occurs when the progress of the download has changed.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Gets the checker of the downloaded files.
        /// </summary>
        public IDataPackageChecker DataPackageChecker { get; private set; }

        /// <summary>
        /// Starts the download of the variant package of the data package.
        /// </summary>
        /// <param name="dataPackageInfo">The data package.</param>
        public void DownloadVariantPackageAsync(DataPackageInfo dataPackageInfo)
        {
            if (!string.IsNullOrEmpty(dataPackageInfo.VplPath) && File.Exists(dataPackageInfo.VplPath))
            {
                this.RaiseEvent(this.DownloadVariantPackageCompleted, new DownloadVariantPackageCompletedEventArgs(null, false));
                return;
            }

            string downloadDirectory = this.preferences.GetApplicationPreferenceAccessor()
                .Read<string>(DataPackageDownloadPathPreferenceName)
                .Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

            var task = new VariantPackageDownloadTask(
                dataPackageInfo.ProductType,
                dataPackageInfo.ProductCode,
                dataPackageInfo.SoftwareVersion,
                dataPackageInfo.VariantVersion,
                true,
                true,
                downloadDirectory);

            lock (this.syncRoot)
            {
                this.currentTask = task;
            }

            this.downloadManager.StartDownload(task);
        }

        /// <summary>
        /// Stops waiting for the download.
        /// </summary>
        /// <param name="continueDownload">If set to <c>true</c> the download goes on in the download manager; otherwise it is canceled.</param>
        public void CancelAsync(bool continueDownload)
        {
            DownloadTask task;
            lock (this.syncRoot)
            {
                task = this.currentTask;
                this.currentTask = null;
            }

            if (task == null)
            {
                return;
            }

            if (!continueDownload)
            {
                this.downloadManager.CancelDownload(task);
            }

            this.RaiseEvent(this.DownloadVariantPackageCompleted, new DownloadVariantPackageCompletedEventArgs(null, true));
        }

        private void HandleDownloadManagerDownloadProgressChanged(object sender, DownloadTaskChangedEventArgs e)
        {
            if (this.IsCurrentTask(e.Task, false))
            {
                this.RaiseEvent(this.ProgressChanged, new ProgressChangedEventArgs(e.Task.ProgressPercentage, e.Task.Message));
            }
        }

        private void HandleDownloadManagerDownloadCompleted(object sender, DownloadTaskChangedEventArgs e)
        {
            if (this.IsCurrentTask(e.Task, true))
            {
                this.RaiseEvent(
                    this.DownloadVariantPackageCompleted,
                    new DownloadVariantPackageCompletedEventArgs(e.Task.Error, e.Task.State == DownloadTaskState.Canceled));
            }
        }

        private bool IsCurrentTask(DownloadTask task, bool release)
        {
            lock (this.syncRoot)
            {
                if (this.currentTask == null || !Equals(this.currentTask.Id, task.Id))
                {
                    return false;
                }

                if (release)
                {
                    this.currentTask = null;
                }

                return true;
            }
        }

        private void RaiseEvent<TEventArgs>(EventHandler<TEventArgs> handler, TEventArgs e) where TEventArgs : EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
