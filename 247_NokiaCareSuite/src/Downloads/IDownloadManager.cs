/*
 * Declares running a download task asynchronously with cancellation, progress and a mode,
 * optionally through a given file download factory, and looking up downloads.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;

namespace Nokia.CareSuite.Downloads
{
    public interface IDownloadManager
    {
        event EventHandler<DownloadEventArgs> DownloadCreated;
        /// <summary>
        /// The progress type is this namespace's IProgress, which takes precedence over the System
        /// one.
        /// </summary>
        Task RunTaskAsync(DownloadTask task, CancellationToken cancellationToken, IProgress<DownloadProgressInfo> progress, DownloadMode mode);
        Task RunTaskAsync(DownloadTask task, CancellationToken cancellationToken, IProgress<DownloadProgressInfo> progress, DownloadMode mode, IFileDownloadTaskFactory fileDownloadTaskFactory);
        IDownload GetDownload(DownloadTask downloadTask);
        ReadOnlyCollection<IDownload> GetDownloads();
    }
}
