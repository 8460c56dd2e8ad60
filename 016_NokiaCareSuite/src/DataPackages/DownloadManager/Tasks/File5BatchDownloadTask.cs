/*
 * Describes a download of a batch of File5 entries into one directory. It holds the files,
 * optional caller state and a cancellation source together with the inherited progress values. The
 * public constructors differ only in whether caller state is kept. Both start the task as
 * NotStarted with zero counts, an empty message, a fresh id and a new CancellationTokenSource,
 * then delegate to the internal constructor for validation and assignment.
 */
namespace Nokia.CareSuite.DataPackages.DownloadManager.Tasks
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Nokia.CareSuite.DataPackages.DownloadManager.Properties;
    using Nokia.FiRe.Repository;

    /// <summary>
    /// Provides data for file 5 batch download events.
    /// </summary>
    /// <remarks>
    /// See members documentation for details.
    /// </remarks>
    public class File5BatchDownloadTask : DownloadTask
    {
        /// <summary>
        /// The id is a new Guid string per call, so ids differ even for identical file lists;
        /// UserState is left null.
        /// </summary>
        public File5BatchDownloadTask(IEnumerable<File5> files, string downloadDirectory) :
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
        /// Stores the given userState, which may be null, so it can be read back from the task
        /// later.
        /// </summary>
        public File5BatchDownloadTask(IEnumerable<File5> files, string downloadDirectory, object userState) :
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
        /// Accepts every value from the caller, including the id and cancellation source, neither
        /// of which is validated.
        /// </summary>
        internal File5BatchDownloadTask(
            object taskId,
            IEnumerable<File5> files,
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

            // A null or empty directory raises ArgumentNullException. A null files sequence also
            // throws, but an empty one does not, and it is kept without being enumerated.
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
            this.Type = DownloadTaskType.File5Batch;
        }

        /// <summary>
        /// Gets the file sequence given to the <see cref="File5BatchDownloadTask"/> constructor.
        /// </summary>
        /// <value>
        /// An object that represents a file sequence, passed to download methods.
        /// </value>
        public IEnumerable<File5> Files { get; private set; }

        /// <summary>
        /// Set only here; each public constructor supplies a separate source, so cancelling one
        /// task's source leaves other tasks untouched.
        /// </summary>
        public CancellationTokenSource CancellationTokenSouce { get; private set; }
    }
}
