/*
 * Connects one caller's cancellation token and progress sink to a shared download for as long as
 * the download's task runs.
 */
namespace Nokia.CareSuite.Downloads.Internals {
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    internal sealed class DownloadTaskAdapter {
        private readonly Download download;

        public DownloadTaskAdapter(
            Download download,
            CancellationToken cancellationToken,
            IProgress<DownloadProgressInfo> progress) {
            this.download = download;

            // Canceling the caller's token cancels the whole shared download, not just this
            // caller's view of it.
            var cancellationTokenRegistration = cancellationToken.Register(download.CancelAsync);

            EventHandler<DownloadProgressInfoEventArgs> progressAction = (sender, args) => progress.Report(args.DownloadProgressInfo);
            download.ProgressChanged += progressAction;
            // Once the task ends, removes the progress handler and disposes the token
            // registration, so a finished download keeps no reference to this caller.
            download.Task.ContinueWith(t => {
                download.ProgressChanged -= progressAction;
                cancellationTokenRegistration.Dispose();
            });
        }

        public Task Task {
            get { return this.download.Task; }
        }
    }
}
