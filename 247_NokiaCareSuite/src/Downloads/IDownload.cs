/*
 * Declares one download: progress and completion events, its current status and task, and a
 * request to cancel it.
 */
using System;
using System.ComponentModel;

namespace Nokia.CareSuite.Downloads
{
    public interface IDownload
    {
        event EventHandler<DownloadProgressInfoEventArgs> ProgressChanged;
        event EventHandler<AsyncCompletedEventArgs> Completed;

        DownloadStatus Status { get; }
        DownloadTask DownloadTask { get; }

        void CancelAsync();
    }
}
