/*
 * The base of the enterprise repositories (firmware, installation packets): the server access
 * properties, the download events and cancelling. It signs in and talks to the server through the
 * Nokia.FiRe client (AuthenticationClient, RepositoryClient) and downloads files through its
 * DownloadClient, which checks size and checksum.
 */
namespace Nokia.Enterprise.Repository
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using Nokia.FiRe.Authentication;
    using Nokia.FiRe.Download;
    using FiReRepository = Nokia.FiRe.Repository;

    /// <summary>
    /// Provides access to a repository server.
    /// </summary>
    public abstract class Repository
    {
        private readonly object syncRoot = new object();
        private readonly List<RepositoryState> running = new List<RepositoryState>();
        private readonly Dictionary<RepositoryState, CancellationTokenSource> cancellations = new Dictionary<RepositoryState, CancellationTokenSource>();

        /// <summary>
        /// Occurs when the download of a file starts; the file can be skipped.
        /// </summary>
        public event EventHandler<FileDownloadStartedEventArgs> FileDownloadStarted;

        /// <summary>
        /// Occurs when the download of a file is completed, skipped or failed.
        /// </summary>
        public event EventHandler<FileDownloadCompletedEventArgs> FileDownloadCompleted;

        /// <summary>
        /// Occurs when bytes of the operation have been downloaded.
        /// </summary>
        public event EventHandler<DownloadProgressEventArgs> DownloadProgress;

        /// <summary>
        /// Gets or sets the server access properties, required by all operations.
        /// </summary>
        public ServerAccessProperties AccessProperties { get; set; }

        /// <summary>
        /// Cancels an asynchronous operation started by this repository.
        /// </summary>
        /// <param name="asyncResult">The result returned by the Begin method of the operation.</param>
        public void CancelAsync(IAsyncResult asyncResult)
        {
            var state = asyncResult as RepositoryState;
            if (state == null)
            {
                throw new ArgumentException("The operation was not started by this repository.", "asyncResult");
            }

            lock (this.syncRoot)
            {
                state.Cancelled = true;
                CancellationTokenSource cancellation;
                if (this.cancellations.TryGetValue(state, out cancellation))
                {
                    cancellation.Cancel();
                }
            }
        }

        /// <summary>
        /// Signs in with the access properties and returns a client of the repository's interface.
        /// </summary>
        internal FiReRepository.RepositoryClient CreateClient()
        {
            var properties = this.AccessProperties;
            if (properties == null || properties.ServerConfiguration == null)
            {
                throw new InvalidOperationException("AccessProperties with a ServerConfiguration are required.");
            }

            var configuration = properties.ServerConfiguration;
            var fireProperties = new FiReRepository.ServerAccessProperties
            {
                UserName = properties.UserName,
                Password = properties.Password,
                Proxy = properties.Proxy,
                ServerConfiguration = new FiReRepository.ServerConfiguration(
                    configuration.Name,
                    configuration.AuthenticationUrl,
                    configuration.RepositoryUrl,
                    configuration.AuthenticationRequired,
                    configuration.AuthenticationRequired ? FiReRepository.AuthenticationMethod.WebSso : FiReRepository.AuthenticationMethod.None)
            };
            fireProperties.AuthenticationData = new AuthenticationClient(fireProperties, 60000).GetAuthenticationData();
            return new FiReRepository.RepositoryClient { AccessProperties = fireProperties };
        }

        /// <summary>
        /// Runs an operation on a worker thread and completes its state with the outcome.
        /// </summary>
        internal IAsyncResult Start(RepositoryState state, Action<RepositoryState> operation)
        {
            lock (this.syncRoot)
            {
                this.running.Add(state);
                this.cancellations[state] = new CancellationTokenSource();
            }

            ThreadPool.QueueUserWorkItem(delegate
            {
                Exception error = null;
                try
                {
                    operation(state);
                }
                catch (Exception ex)
                {
                    error = ex;
                }

                lock (this.syncRoot)
                {
                    this.running.Remove(state);
                    this.cancellations.Remove(state);
                }

                state.SetCompleted(error);
            });
            return state;
        }

        /// <summary>
        /// Waits for an operation started by <see cref="Start"/> and throws its error.
        /// </summary>
        internal static TState End<TState>(IAsyncResult asyncResult) where TState : RepositoryState
        {
            var state = asyncResult as TState;
            if (state == null)
            {
                throw new ArgumentException("The result does not belong to this operation.", "asyncResult");
            }

            state.AsyncWaitHandle.WaitOne();
            if (state.Exception != null)
            {
                throw state.Exception;
            }

            return state;
        }

        /// <summary>
        /// Downloads the files into a directory, with the file and progress events of this repository.
        /// </summary>
        /// <returns>The full names of the downloaded files.</returns>
        internal List<string> DownloadFiles(IEnumerable<RepositoryFile> files, string directory, RepositoryState state)
        {
            var fileList = new List<RepositoryFile>(files);
            long totalBytes = 0;
            foreach (var file in fileList)
            {
                totalBytes += file.Size;
            }

            CancellationToken token;
            lock (this.syncRoot)
            {
                CancellationTokenSource cancellation;
                token = this.cancellations.TryGetValue(state, out cancellation) ? cancellation.Token : CancellationToken.None;
            }

            var downloaded = new List<string>();
            long bytesDone = 0;
            var client = new DownloadClient { Proxy = this.AccessProperties.Proxy };
            if (this.AccessProperties.DownloadIdleTimeout > 0)
            {
                client.ReadWriteTimeout = TimeSpan.FromMilliseconds(this.AccessProperties.DownloadIdleTimeout);
            }

            foreach (var file in fileList)
            {
                if (state.Cancelled)
                {
                    break;
                }

                string localFileName = Path.Combine(Path.Combine(directory, file.RelativePath ?? string.Empty), file.Name);
                var started = new FileDownloadStartedEventArgs(file, localFileName, state.AsyncState);
                Raise(this.FileDownloadStarted, started);
                if (started.SkipFile)
                {
                    totalBytes -= file.Size;
                    Raise(this.FileDownloadCompleted, new FileDownloadCompletedEventArgs(null, file, localFileName, false, true, state.AsyncState));
                    continue;
                }

                var fireFile = new FiReRepository.File4(file.Name, file.RelativePath, file.Size, file.DownloadUrl, file.Checksum, file.ChecksumType);
                var progress = new FileProgressReporter(this, state, bytesDone, totalBytes);
                try
                {
                    client.DownloadFile4BatchAsync(directory, new[] { fireFile }, progress, token).Wait();
                }
                catch (AggregateException ex)
                {
                    bool cancelled = state.Cancelled || ex.InnerException is OperationCanceledException;
                    Raise(this.FileDownloadCompleted, new FileDownloadCompletedEventArgs(cancelled ? null : ex.InnerException, file, localFileName, cancelled, false, state.AsyncState));
                    if (cancelled)
                    {
                        break;
                    }

                    throw ex.InnerException;
                }

                bytesDone += file.Size;
                downloaded.Add(localFileName);
                Raise(this.FileDownloadCompleted, new FileDownloadCompletedEventArgs(null, file, localFileName, false, false, state.AsyncState));
            }

            return downloaded;
        }

        /// <summary>
        /// Raises an event of this repository.
        /// </summary>
        internal void Raise<TEventArgs>(EventHandler<TEventArgs> handler, TEventArgs e) where TEventArgs : EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Turns the download client's progress of one file into the repository's progress of the whole operation.
        /// </summary>
        private sealed class FileProgressReporter : IBatchProgress<FiReRepository.File4>
        {
            private readonly Repository repository;
            private readonly RepositoryState state;
            private readonly long bytesBefore;
            private readonly long totalBytes;

            public FileProgressReporter(Repository repository, RepositoryState state, long bytesBefore, long totalBytes)
            {
                this.repository = repository;
                this.state = state;
                this.bytesBefore = bytesBefore;
                this.totalBytes = totalBytes;
            }

            public void ReportFileDownloadStarted(FiReRepository.File4 file)
            {
            }

            public void ReportFileDownloadProgress(FileProgress<FiReRepository.File4> fileProgress)
            {
                var e = new DownloadProgressEventArgs(this.bytesBefore + fileProgress.BytesReceived, this.totalBytes, this.state.AsyncState);
                this.repository.Raise(this.repository.DownloadProgress, e);
                if (e.Cancel)
                {
                    this.repository.CancelAsync(this.state);
                }
            }

            public void ReportFileDownloadCompleted(FiReRepository.File4 file)
            {
            }
        }
    }
}
