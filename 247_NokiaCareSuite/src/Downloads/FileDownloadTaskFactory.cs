/*
 * Downloads one file from its address to its local file name, creating the file's folder first.
 * Progress reports the bytes received since the last report, as the core file download adds them
 * up; cancelling the token stops the download and cancels the task.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Nokia.CareSuite.Downloads
{
    public class FileDownloadTaskFactory : IFileDownloadTaskFactory
    {
        public Task StartNew(Uri uri, string fileName, CancellationToken cancellationToken, IProgress<long> progress)
        {
            var completionSource = new TaskCompletionSource<object>();
            if (cancellationToken.IsCancellationRequested)
            {
                completionSource.SetCanceled();
                return completionSource.Task;
            }

            string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            Directory.CreateDirectory(folder);

            var webClient = new WebClient();
            long bytesReported = 0;
            webClient.DownloadProgressChanged += (sender, e) =>
                progress.Report(e.BytesReceived - Interlocked.Exchange(ref bytesReported, e.BytesReceived));
            CancellationTokenRegistration registration = cancellationToken.Register(webClient.CancelAsync);
            webClient.DownloadFileCompleted += (sender, e) =>
            {
                registration.Dispose();
                webClient.Dispose();
                if (e.Cancelled)
                {
                    completionSource.TrySetCanceled();
                }
                else if (e.Error != null)
                {
                    completionSource.TrySetException(e.Error);
                }
                else
                {
                    long length = new FileInfo(fileName).Length;
                    progress.Report(length - Interlocked.Exchange(ref bytesReported, length));
                    completionSource.TrySetResult(null);
                }
            };
            // Started on a pool thread, so that the web client reports to no caller's synchronization
            // context: a caller that waits for the task on its own thread would never see it end. A
            // download that fails to start fails the task.
            Task.Run(() => webClient.DownloadFileAsync(uri, fileName)).ContinueWith(
                started => completionSource.TrySetException(started.Exception.InnerExceptions),
                CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.Default);
            return completionSource.Task;
        }
    }
}
