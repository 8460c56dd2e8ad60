namespace Nokia.CareSuite.PlugIns.Downloads
{
    using System;
    using Nokia.CareSuite.DataPackages.DownloadManager;

    /// <summary>
    /// This interface represents the Model component of the Downloads PlugIn.
    /// The data holders are the DownloadTask instances; the Model is responsible for the operations on them,
    /// and provides some events for the Controller to change the UI objects.
    /// </summary>
    internal interface IDownloadsModel
    {
        /// <summary>
        /// Occurs when a download task's progress is changed.
        /// </summary>
        event EventHandler<DownloadTaskChangedEventArgs> DownloadProgressChanged;

        /// <summary>
        /// Occurs when a download task is started.
        /// </summary>
        event EventHandler<DownloadTaskChangedEventArgs> DownloadStarted;

        /// <summary>
        /// Occurs when a download task is completed.
        /// </summary>
        event EventHandler<DownloadTaskChangedEventArgs> DownloadCompleted;

        /// <summary>
        /// Cancels the download.
        /// </summary>
        /// <param name="task">The task.</param>
        void CancelDownload(DownloadTask task);

        /// <summary>
        /// Opens an Windows explorer.
        /// </summary>
        /// <param name="path">The specified path to be opened in the explorer.</param>
        void OpenWindowsExplorer(string path);

        /// <summary>
        /// Cancels all downloads.
        /// </summary>
        void CancelAllDownloads();
    }
}
