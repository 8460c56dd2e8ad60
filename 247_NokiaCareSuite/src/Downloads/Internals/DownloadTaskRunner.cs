/*
 * Starts one transfer for each address of a download task and merges their progress into a single
 * stream of overall snapshots. A per-file converter turns each file's running totals into
 * increments. The outer callback adds those increments to a shared byte count and divides by the
 * summed file sizes. A fault in any file cancels the other files through an internal token that is
 * linked with the caller's token.
 */
namespace Nokia.CareSuite.Downloads.Internals {
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    internal class DownloadTaskRunner {
        private readonly ParallelFileDownloadTaskFactory downloadTaskFactory;

        public DownloadTaskRunner(ParallelFileDownloadTaskFactory downloadTaskFactory) {
            this.downloadTaskFactory = downloadTaskFactory;
        }

        public Task[] Run(
            DownloadTask downloadTask,
            CancellationToken token,
            IProgress<DownloadProgressInfo> progress,
            IFileDownloadTaskFactory singleFileDownloadTaskFactory) {
            string[] addresses = downloadTask.GetAddresses().ToArray();

            // Needs at least one address, since Aggregate without a seed throws on an empty
            // sequence. Any unknown (null) size makes the total null.
            long? totalBytes = addresses
                .Select(downloadTask.GetFileSize)
                .Aggregate((c, n) => c + n);

            long currentBytesDownloaded = 0;

            CancellationTokenSource internalTokenSource = new CancellationTokenSource();
            CancellationTokenSource linkedCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(token, internalTokenSource.Token);

            Task[] tasks = addresses.Select(address => this.Run(address, downloadTask.GetFileName(address), linkedCancellationTokenSource.Token, new Progress(bytesReceived => {
                var i = Interlocked.Add(ref currentBytesDownloaded, bytesReceived);
                // Example: 300 of 1200 bytes gives 25. A zero total reports 100, and a null total
                // gives a null percentage.
                long? calcPercentage = totalBytes == 0 ? ((long?)100) : i * 100 / totalBytes;
                progress.Report(new DownloadProgressInfo(i, totalBytes, (int?)calcPercentage));
            }), singleFileDownloadTaskFactory).ContinueWith(t => {
                if (t.IsFaulted) {
                    internalTokenSource.Cancel();
                }

                return t;
            }).Unwrap()).ToArray();

            // Disposes the token sources only after every file task has ended.
            Task.WhenAll(tasks).ContinueWith(_ => {
                linkedCancellationTokenSource.Dispose();
                internalTokenSource.Dispose();
            });

            return tasks;
        }

        /// <summary>
        /// Example: if the factory reports running totals of 100, 250 and 400, this forwards 100,
        /// 150 and 150. Each call keeps its own lastBytes, so files do not affect each other's
        /// increments.
        /// </summary>
        private Task Run(string address, string fileName, CancellationToken token, IProgress<long> progress, IFileDownloadTaskFactory singleFileDownloadTaskFactory) {
            long lastBytes = 0;
            return this.downloadTaskFactory.StartNew(address, fileName, token, new Progress(bytesDownloaded => {
                var e = lastBytes;
                lastBytes = bytesDownloaded;
                progress.Report(bytesDownloaded - e);
            }), singleFileDownloadTaskFactory);
        }
    }
}
