/*
 * Shares one running file transfer among several clients. The private constructor starts the
 * transfer at once through the supplied factory. Each GetTask call adds the client's progress
 * callback to a combined delegate. It returns a task that ends with the transfer but can be
 * canceled by the client's own token. Byte counts received are added to a running total, which
 * every registered callback receives. WaitForCanceledTask stops the shared transfer for all
 * clients.
 */
namespace Nokia.CareSuite.Downloads.Internals {
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    internal class CoreFileDownload {
        private readonly CancellationTokenSource rootTokenSource = new CancellationTokenSource();
        private readonly int id;
        private readonly Task rootTask;
        private long bytesDownloaded;
        private Action<long> progressAction;
        private int clientsCount;

        private CoreFileDownload(int id, string uri, string fileName, IFileDownloadTaskFactory fileDownloadTaskFactory) {
            this.id = id;
            this.rootTask = fileDownloadTaskFactory.StartNew(new Uri(uri), fileName, this.rootTokenSource.Token, new Progress(new Action<long>(this.OnProgressChanged)));
        }

        public int Id {
            get { return this.id; }
        }

        /// <summary>
        /// True when the count kept by GetTask and ReportTaskCompleted is zero.
        /// </summary>
        public bool IsRunningToCompletion {
            get { return this.clientsCount == 0; }
        }

        public static CoreFileDownload StartNew(int id, string uri, string fileName, IFileDownloadTaskFactory fileDownloadTaskFactory) {
            return new CoreFileDownload(id, uri, fileName, fileDownloadTaskFactory);
        }

        public Task GetTask(CancellationToken cancellationToken, IProgress<long> progress) {
            this.AppendProgressAction(progress.Report);
            this.clientsCount++;
            // The continuation with the client's token, unwrapped, mirrors the root task's
            // outcome. It becomes canceled as soon as the client's token fires, while the shared
            // transfer keeps running.
            var clientTask = this.rootTask.ContinueWith(t => t, cancellationToken).Unwrap();
            // Drops this client's callback once its task ends, including when the client canceled.
            clientTask.ContinueWith(_ => this.RemoveProgressAction(progress.Report));

            return clientTask;
        }

        public void ReportTaskCompleted() {
            this.clientsCount--;
        }

        /// <summary>
        /// Cancels the shared transfer for every client and blocks until it stops. The resulting
        /// AggregateException is swallowed, so the returned task has already finished.
        /// </summary>
        public Task WaitForCanceledTask() {
            this.rootTokenSource.Cancel();
            try {
                this.rootTask.Wait();
            } catch (AggregateException) {
            }

            return this.rootTask;
        }

        private void RemoveProgressAction(Action<long> progress) {
            Action<long> comparand;
            Action<long> newProgress;
            // Lock-free update: the loop retries when another thread replaced the delegate between
            // the read and the exchange.
            do {
                comparand = this.progressAction;
                newProgress = (Action<long>)Delegate.Remove(this.progressAction, progress);
            } while (Interlocked.CompareExchange(ref this.progressAction, newProgress, comparand) != comparand);
        }

        private void AppendProgressAction(Action<long> progress) {
            Action<long> comparand;
            Action<long> newProgress;
            // Same retry loop as in RemoveProgressAction; combining with a null current value
            // yields just the new callback.
            do {
                comparand = this.progressAction;
                newProgress = (Action<long>)Delegate.Combine(this.progressAction, progress);
            } while (Interlocked.CompareExchange(ref this.progressAction, newProgress, comparand) != comparand);
        }

        private void OnProgressChanged(long bytesReceived) {
            // Example: chunks of 100 and then 50 bytes report 100 and then 150, so callbacks get
            // the cumulative count, not the chunk size.
            long downloaded = Interlocked.Add(ref this.bytesDownloaded, bytesReceived);
            // Reads the delegate once, so a concurrent add or remove cannot swap it between the
            // null check and the call.
            Action<long> action = this.progressAction;
            if (action != null) {
                action(downloaded);
            }
        }
    }
}
