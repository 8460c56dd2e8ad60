/*
 * Public handle for one multi-file download that the manager creates and drives. The manager
 * supplies the task that completes with the whole set and an action that cancels it. It then moves
 * the status forward through the internal setters. Each terminal setter raises Completed with
 * arguments that match the outcome. Progress snapshots passed to SetProgress are raised as
 * ProgressChanged.
 */
namespace Nokia.CareSuite.Downloads.Internals {
    using System;
    using System.ComponentModel;
    using System.Threading.Tasks;

    using Nokia.CareSuite.Diagnostics;

    internal class Download : IDownload {
        private readonly DownloadTask downloadTask;
        private readonly Task task;
        /// <summary>
        /// Cancels every file transfer of this download when invoked; for a download with no files
        /// it does nothing.
        /// </summary>
        private readonly Action onCancelDownload;
        private readonly int id;
        /// <summary>
        /// Holds the enum's default value until the manager calls a setter. The manager then moves
        /// it to WaitingForActivation, then Running, then one terminal state.
        /// </summary>
        private DownloadStatus status;

        public Download(int id, DownloadTask downloadTask, Task task, Action onCancelDownload) {
            this.id = id;
            this.downloadTask = downloadTask;
            this.task = task;
            this.onCancelDownload = onCancelDownload;
        }

        public event EventHandler<DownloadProgressInfoEventArgs> ProgressChanged;
        public event EventHandler<AsyncCompletedEventArgs> Completed;

        public DownloadStatus Status {
            get { return this.status; }
        }

        public DownloadTask DownloadTask {
            get { return this.downloadTask; }
        }

        public Task Task {
            get { return this.task; }
        }

        internal int Id {
            get { return this.id; }
        }

        /// <summary>
        /// Only requests cancellation. The outcome appears once all file tasks end, as Canceled, or
        /// as Faulted if any file failed.
        /// </summary>
        public void CancelAsync() {
            RobustTracer<Download>.WriteInformation("{0}: Cancel requested", this.id);
            this.onCancelDownload();
        }

        internal void SetWaitingForActivationStatus() {
            this.status = DownloadStatus.WaitingForActivation;
            RobustTracer<Download>.WriteInformation("{0}: Status changed: {1}", this.id, DownloadStatus.WaitingForActivation);
        }

        internal void SetRunningStatus() {
            this.status = DownloadStatus.Running;
            RobustTracer<Download>.WriteInformation("{0}: Status changed: {1}", this.id, DownloadStatus.Running);
        }

        /// <summary>
        /// Handlers read the failure from the Error property of the completed event arguments.
        /// </summary>
        internal void SetFaultedStatus(Exception error) {
            this.status = DownloadStatus.Faulted;
            RobustTracer<Download>.WriteInformation("{0}: Status changed: {1}", this.id, DownloadStatus.Faulted);
            RobustTracer<Download>.WriteError(error);
            this.OnCompleted(new AsyncCompletedEventArgs(error, false, null));
        }

        /// <summary>
        /// The cancelled flag is true and there is no error, so handlers can tell cancellation
        /// apart from failure.
        /// </summary>
        internal void SetCanceledStatus() {
            this.status = DownloadStatus.Canceled;
            RobustTracer<Download>.WriteInformation("{0}: Status changed: {1}", this.id, DownloadStatus.Canceled);
            this.OnCompleted(new AsyncCompletedEventArgs(null, true, null));
        }

        internal void SetRanToCompletionStatus() {
            this.status = DownloadStatus.RanToCompletion;
            RobustTracer<Download>.WriteInformation("{0}: Status changed: {1}", this.id, DownloadStatus.RanToCompletion);
            this.OnCompleted(new AsyncCompletedEventArgs(null, false, null));
        }

        /// <summary>
        /// Called through the manager's Progress&lt;T&gt;, so it runs on whatever context that
        /// object captured.
        /// </summary>
        internal void SetProgress(DownloadProgressInfo info) {
            this.OnProgressChanged(new DownloadProgressInfoEventArgs(info));
        }

        /// <summary>
        /// Copies the handler to a local, so an unsubscribe between the check and the call cannot
        /// cause a null invocation.
        /// </summary>
        private void OnProgressChanged(DownloadProgressInfoEventArgs e) {
            EventHandler<DownloadProgressInfoEventArgs> handler = this.ProgressChanged;
            if (handler != null) {
                handler(this, e);
            }
        }

        private void OnCompleted(AsyncCompletedEventArgs e) {
            EventHandler<AsyncCompletedEventArgs> handler = this.Completed;
            if (handler != null) {
                handler(this, e);
            }
        }
    }
}
