/*
 * Hands out one shared download for each distinct set of target file names, starts its file
 * transfers when it is created, and lets callers await it. Each request goes through the private
 * GetDownload. It wraps the task with a cache and derives an id by XOR-ing the hash codes of the
 * file names. Under syncRoot it then either returns a running download with that id or registers a
 * new one, unless the mode is ForceNew. A new download is announced through DownloadCreated and
 * its files are started by the task runner. A continuation over all file tasks removes the
 * download from the list and sets its final status. RunTaskAsync adds the caller's cancellation
 * and progress on top of the shared download through an adapter.
 */
namespace Nokia.CareSuite.Downloads {
    using System;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.Downloads.Extensions;
    using Nokia.CareSuite.Downloads.Internals;

    [Export(typeof(IDownloadManager))]
    public class DownloadManager : IDownloadManager {
        /// <summary>
        /// Guards the downloads list; every read or change of the list in this class takes this
        /// lock.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Downloads still running, looked up by Id. An entry is removed by the completion
        /// continuation in GetDownload once all its files end.
        /// </summary>
        private readonly System.Collections.Generic.IList<Download> downloads = new System.Collections.Generic.List<Download>();
        private readonly IFileDownloadTaskFactory defaultFileDownloadTaskFactory;
        private readonly DownloadTaskRunner taskRunner;

        public event EventHandler<DownloadEventArgs> DownloadCreated;

        /// <summary>
        /// Used by the composition container. The given factory becomes the default single-file
        /// factory, while the runner always gets a new ParallelFileDownloadTaskFactory.
        /// </summary>
        [ImportingConstructor]
        public DownloadManager(IFileDownloadTaskFactory fileDownloadTaskFactory)
            : this(new DownloadTaskRunner(new ParallelFileDownloadTaskFactory())) {
            this.defaultFileDownloadTaskFactory = fileDownloadTaskFactory;
        }

        /// <summary>
        /// Leaves the default factory null, so when the manager is built this way the overloads
        /// without a factory pass null as the single-file factory.
        /// </summary>
        internal DownloadManager(DownloadTaskRunner taskRunner) {
            this.taskRunner = taskRunner;
        }

        public Task RunTaskAsync(
            DownloadTask task,
            CancellationToken cancellationToken,
            IProgress<DownloadProgressInfo> progress,
            DownloadMode mode) {
            return this.RunTaskAsync(task, cancellationToken, progress, mode, this.defaultFileDownloadTaskFactory);
        }

        /// <summary>
        /// If an existing download is returned (owned is false) and the mode is CreateOrCancel, the
        /// caller gets a task that is already canceled instead of joining that download. Otherwise
        /// the adapter links the caller's token and progress to the download and returns the
        /// download's task.
        /// </summary>
        public Task RunTaskAsync(
            DownloadTask task,
            CancellationToken cancellationToken,
            IProgress<DownloadProgressInfo> progress,
            DownloadMode mode,
            IFileDownloadTaskFactory singleFileDownloadTaskFactory) {
            bool owned;
            Download download = this.GetDownload(task, mode, out owned, singleFileDownloadTaskFactory);
            if (!owned && mode == DownloadMode.CreateOrCancel) {
                TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();
                tcs.SetCanceled();
                return tcs.Task;
            }

            DownloadTaskAdapter downloadTaskAdapter = new DownloadTaskAdapter(download, cancellationToken, progress);
            return downloadTaskAdapter.Task;
        }

        public IDownload GetDownload(DownloadTask downloadTask) {
            bool owned;
            return this.GetDownload(downloadTask, DownloadMode.OpenOrCreate, out owned, defaultFileDownloadTaskFactory);
        }

        /// <summary>
        /// Copies the list under the lock, so callers get a snapshot that later additions or
        /// removals do not change.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<IDownload> GetDownloads() {
            lock(this.syncRoot) {
                IDownload[] arr = new IDownload[this.downloads.Count];
                this.downloads.ToArray().CopyTo(arr, 0);
                return Array.AsReadOnly(arr);
            }
        }

        /// <summary>
        /// Returns false when the task lists no addresses. Example: two names hashing to 5 and 3
        /// give id 6 (101 ^ 011). XOR makes the id independent of address order, but a name listed
        /// twice cancels itself out.
        /// </summary>
        private static bool TryGetDownloadTaskId(DownloadTask downloadTask, out int id) {
            int[] hashes = downloadTask
                .GetAddresses()
                .Select(uri => downloadTask.GetFileName(uri).GetHashCode())
                .ToArray();

            if (hashes.Length == 0) {
                id = 0;
                return false;
            }

            id = hashes.Aggregate((c, n) => c ^ n);
            return true;
        }

        /// <summary>
        /// owned tells the caller whether this call created the download (true) or found one
        /// already registered (false).
        /// </summary>
        private Download GetDownload(DownloadTask downloadTask, DownloadMode mode, out bool owned, IFileDownloadTaskFactory singleFileDownloadTaskFactory) {
            // Ids, file names and the runner all use the cached wrapper, while the Download object
            // keeps the caller's unwrapped task.
            DownloadTask taskWithCache = downloadTask.WithCache();

            TaskCompletionSource<object> rootCompletionSource = new TaskCompletionSource<object>();

            int id;
            // A task with no addresses gets a throwaway download with id int.MinValue. It is never
            // added to the list, is announced, and finishes at once with a null result.
            if (!DownloadManager.TryGetDownloadTaskId(taskWithCache, out id)) {
                RobustTracer<DownloadManager>.WriteInformation("Empty download content. Skipping download: " + taskWithCache.GetDescription());
                rootCompletionSource.SetResult(null);

                Download emptyDownload = new Download(int.MinValue, downloadTask, rootCompletionSource.Task, () => { });
                this.OnDownloadCreated(new DownloadEventArgs(emptyDownload));
                emptyDownload.SetRanToCompletionStatus();
                owned = true;
                return emptyDownload;
            }


            // Its Cancel becomes the download's cancel action and its token drives every file
            // task, so CancelAsync stops the whole set of files.
            CancellationTokenSource rootCancellationTokenSource = new CancellationTokenSource();

            Download download;
            lock(this.syncRoot) {
                download = this.downloads.FirstOrDefault(c => c.Id == id);

                RobustTracer<DownloadManager>.WriteInformation("{0}: download {1}", id, DownloadStatus.Created);
                RobustTracer<DownloadManager>.WriteInformation(string.Join(Environment.NewLine, taskWithCache.GetFileNames()));

                // ForceNew skips reuse and adds a second entry with the same id; later lookups
                // return the first matching entry in the list.
                if (download != null && mode != DownloadMode.ForceNew) {
                    RobustTracer<DownloadManager>.WriteInformation("{0}: download already exists. Returning existing download.", id);
                    owned = false;
                    return download;
                }

                download = new Download(id, downloadTask, rootCompletionSource.Task, rootCancellationTokenSource.Cancel);
                downloads.Add(download);
            }

            // DownloadCreated handlers see WaitingForActivation. The status becomes Running only
            // after the runner has started the file tasks.
            download.SetWaitingForActivationStatus();
            this.OnDownloadCreated(new DownloadEventArgs(download));

            // Progress<T> posts the SetProgress calls to the synchronization context captured
            // here, if there is one.
            Task[] tasks = taskRunner.Run(taskWithCache, rootCancellationTokenSource.Token, new Progress<DownloadProgressInfo>(download.SetProgress), singleFileDownloadTaskFactory);

            download.SetRunningStatus();
            RobustTracer<DownloadManager>.WriteInformation("{0}: {1}", id, DownloadStatus.Running);

            // Runs once every file task has ended, whatever the outcome. The entry leaves the list
            // first, so a later request starts a new download. Then the root task is completed
            // from the combined results, and the status is set from it, which raises Completed.
            Task.Factory.ContinueWhenAll(tasks.ToArray(), completedTasks => {
                lock (this.syncRoot) this.downloads.Remove(download);

                rootCompletionSource.SetCompleted(completedTasks);
                var rootTask = rootCompletionSource.Task;
                if (rootTask.IsFaulted) {
                    download.SetFaultedStatus(rootTask.Exception);
                } else if (rootTask.IsCanceled) {
                    download.SetCanceledStatus();
                } else {
                    download.SetRanToCompletionStatus();
                }
            });

            owned = true;
            return download;
        }

        /// <summary>
        /// Copies the handler to a local, so an unsubscribe between the null check and the call
        /// cannot cause a null invocation.
        /// </summary>
        private void OnDownloadCreated(DownloadEventArgs args) {
            EventHandler<DownloadEventArgs> downloadCreated = this.DownloadCreated;
            if (downloadCreated != null) {
                downloadCreated(this, args);
            }
        }
    }
}
