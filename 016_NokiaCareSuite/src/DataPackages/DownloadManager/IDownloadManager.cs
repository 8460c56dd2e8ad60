namespace Nokia.CareSuite.DataPackages.DownloadManager
{
    using System;
    using System.Collections.ObjectModel;
    using Nokia.Enterprise.Repository;

    /// <summary>
    /// Downloads data packages (variant, service file and installation packages) from the firmware repository.
    /// </summary>
    public interface IDownloadManager
    {
        /// <summary>
        /// Occurs when a download has started.
        /// </summary>
        event EventHandler<DownloadTaskChangedEventArgs> DownloadStarted;

        /// <summary>
        /// Occurs when the download of a file of a task starts.
        /// </summary>
        event EventHandler<TaskFileDownloadEventArgs<FileDownloadStartedEventArgs>> FileDownloadStarted;

        /// <summary>
        /// Occurs when the progress of a download has changed.
        /// </summary>
        event EventHandler<DownloadTaskChangedEventArgs> DownloadProgressChanged;

        /// <summary>
        /// Occurs when a download is completed, cancelled or failed.
        /// </summary>
        event EventHandler<DownloadTaskChangedEventArgs> DownloadCompleted;

        /// <summary>
        /// Occurs when the download of a file of a task is completed.
        /// </summary>
        event EventHandler<TaskFileDownloadEventArgs<FileDownloadCompletedEventArgs>> FileDownloadCompleted;

        /// <summary>
        /// Gets the tasks of the download manager.
        /// </summary>
        ReadOnlyCollection<DownloadTask> Tasks { get; }

        /// <summary>
        /// Starts a download task.
        /// </summary>
        /// <param name="task">The task to start.</param>
        void StartDownload(DownloadTask task);

        /// <summary>
        /// Cancels a download task.
        /// </summary>
        /// <param name="task">The task to cancel.</param>
        void CancelDownload(DownloadTask task);
    }

    /// <summary>
    /// The kind of a download task.
    /// </summary>
    public enum DownloadTaskType
    {
        /// <summary>A variant package of the enterprise firmware repository.</summary>
        VariantPackage,

        /// <summary>The service files of a product type.</summary>
        ServiceFilePackage,

        /// <summary>An installation package of an application.</summary>
        InstallationPackage,

        /// <summary>A FiRe variant.</summary>
        Variant,

        /// <summary>A FiRe variant (version 4).</summary>
        Variant4,

        /// <summary>A FiRe variant (version 5).</summary>
        Variant5,

        /// <summary>A FiRe variant (version 6).</summary>
        Variant6,

        /// <summary>A batch of FiRe files.</summary>
        FileBatch,

        /// <summary>A batch of FiRe files (version 4).</summary>
        File4Batch,

        /// <summary>A batch of FiRe files (version 5).</summary>
        File5Batch,

        /// <summary>A FiRe install packet.</summary>
        InstallPacket,

        /// <summary>A FiRe install packet (version 4).</summary>
        InstallPacket4
    }

    /// <summary>
    /// The state of a download task.
    /// </summary>
    public enum DownloadTaskState
    {
        /// <summary>Not started yet.</summary>
        NotStarted,

        /// <summary>Running.</summary>
        InProgress,

        /// <summary>Completed.</summary>
        Completed,

        /// <summary>Cancelled.</summary>
        Canceled,

        /// <summary>Ended with an error.</summary>
        Error,

        /// <summary>Failed.</summary>
        Failed
    }

    /// <summary>
    /// Provides the system's web proxy.
    /// </summary>
    /// <returns>The system web proxy.</returns>
    internal delegate System.Net.IWebProxy DefaultSystemWebProxyProvider();
}

namespace Nokia.CareSuite.DataPackages.DownloadManager.Internal
{
}
