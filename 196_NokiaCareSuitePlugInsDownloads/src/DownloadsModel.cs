namespace Nokia.CareSuite.PlugIns.Downloads
{
    using System;
    using Nokia.CareSuite.DataPackages.DownloadManager;

    /// <summary>
    /// The Model component of the Downloads PlugIn: passes on the download manager's task events
    /// and carries out the operations on the download tasks.
    /// </summary>
    internal sealed class DownloadsModel : IDownloadsModel
    {
        private readonly IDownloadManager downloadManager;

        private readonly ISystemHelper systemHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadsModel"/> class.
        /// </summary>
        /// <param name="downloadManager">The download manager.</param>
        public DownloadsModel(IDownloadManager downloadManager)
            : this(downloadManager, new SystemHelper())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadsModel"/> class.
        /// </summary>
        /// <param name="downloadManager">The download manager.</param>
        /// <param name="systemHelper">The system helper.</param>
        internal DownloadsModel(IDownloadManager downloadManager, ISystemHelper systemHelper)
        {
            this.downloadManager = downloadManager;
            this.systemHelper = systemHelper;
        }

        /// <summary>
        /// Occurs when a download task's progress is changed.
        /// </summary>
        public event EventHandler<DownloadTaskChangedEventArgs> DownloadProgressChanged
        {
            add { this.downloadManager.DownloadProgressChanged += value; }
            remove { this.downloadManager.DownloadProgressChanged -= value; }
        }

        /// <summary>
        /// Occurs when a download task is started.
        /// </summary>
        public event EventHandler<DownloadTaskChangedEventArgs> DownloadStarted
        {
            add { this.downloadManager.DownloadStarted += value; }
            remove { this.downloadManager.DownloadStarted -= value; }
        }

        /// <summary>
        /// Occurs when a download task is completed.
        /// </summary>
        public event EventHandler<DownloadTaskChangedEventArgs> DownloadCompleted
        {
            add { this.downloadManager.DownloadCompleted += value; }
            remove { this.downloadManager.DownloadCompleted -= value; }
        }

        /// <summary>
        /// Cancels the download.
        /// </summary>
        /// <param name="task">The task.</param>
        public void CancelDownload(DownloadTask task)
        {
            this.downloadManager.CancelDownload(task);
        }

        /// <summary>
        /// Opens an Windows explorer.
        /// </summary>
        /// <param name="path">The specified path to be opened in the explorer.</param>
        public void OpenWindowsExplorer(string path)
        {
            this.systemHelper.OpenWindowsExplorer(path);
        }

        /// <summary>
        /// Cancels all downloads.
        /// </summary>
        public void CancelAllDownloads()
        {
            foreach (var task in this.downloadManager.Tasks)
            {
                this.downloadManager.CancelDownload(task);
            }
        }
    }
}
