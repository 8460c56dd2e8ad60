/*
 * Describes a download of a batch of File entries into one directory, together with optional
 * caller state, a cancellation source and the inherited progress values. Each public constructor
 * builds a not-started task with a fresh Guid id and its own CancellationTokenSource. Each one
 * then forwards to the internal constructor, which checks the files and directory and assigns
 * every property.
 */
namespace Nokia.CareSuite.DataPackages.DownloadManager.Tasks
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Nokia.CareSuite.DataPackages.DownloadManager.Properties;
    using Nokia.FiRe.Repository;

    /// <summary>
    /// Provides data for batch file download events.
    /// </summary>
    public class FileBatchDownloadTask : DownloadTask
    {
        /// <summary>
        /// Each call produces a different Guid-based id, so two tasks for the same files are told
        /// apart; UserState remains null.
        /// </summary>
        public FileBatchDownloadTask(IEnumerable<File> files, string downloadDirectory) :
            this(
                Guid.NewGuid().ToString(),
                files, 
                downloadDirectory,
                default(object), 
                DownloadTaskState.NotStarted, 
                0, 
                0, 
                0, 
                string.Empty, 
                default(Exception),
                new CancellationTokenSource())
        {
        }

        /// <summary>
        /// Identical to the two-argument constructor apart from keeping userState, which may be
        /// null.
        /// </summary>
        public FileBatchDownloadTask(IEnumerable<File> files, string downloadDirectory, object userState) :
            this(
                Guid.NewGuid().ToString(),
                files, 
                downloadDirectory,
                userState,
                DownloadTaskState.NotStarted, 
                0, 
                0, 
                0, 
                string.Empty, 
                default(Exception),
                new CancellationTokenSource())
        { 
        }

        /// <summary>
        /// Takes all values from the caller, including an existing id and cancellation source,
        /// which are stored without checks.
        /// </summary>
        internal FileBatchDownloadTask(
            object taskId,
            IEnumerable<File> files,
            string downloadDirectory,
            object userState,
            DownloadTaskState state, 
            long bytesReceived, 
            long totalBytesToReceive, 
            int progressPercentage, 
            string progressMessage,
            Exception error,
            CancellationTokenSource token)
        {
            if (files == null) 
            {
                throw new ArgumentNullException("files");
            }

            // Empty as well as null directories raise ArgumentNullException. An empty files
            // sequence passes the checks and is stored as given.
            if (string.IsNullOrEmpty(downloadDirectory))
            {
                throw new ArgumentNullException("downloadDirectory");
            }

            this.Id = taskId;
            this.Files = files;
            this.DownloadDirectory = downloadDirectory;
            this.UserState = userState;
            this.State = state;
            this.BytesReceived = bytesReceived;
            this.TotalBytesToReceive = totalBytesToReceive;
            this.ProgressPercentage = progressPercentage;
            this.Message = progressMessage;
            this.Error = error;
            this.CancellationTokenSouce = token;
            this.Type = DownloadTaskType.FileBatch;
        }

        /// <summary>
        /// Gets the file sequence given to the <see cref="FileBatchDownloadTask"/> constructor.
        /// </summary>
        /// <value>
        /// An object that represents a file sequence, passed to download methods.
        /// </value>
        public IEnumerable<File> Files { get; private set; }

        /// <summary>
        /// Assigned only in the constructor; the public constructors create a new source for every
        /// task.
        /// </summary>
        public CancellationTokenSource CancellationTokenSouce { get; private set; }
    }
}
