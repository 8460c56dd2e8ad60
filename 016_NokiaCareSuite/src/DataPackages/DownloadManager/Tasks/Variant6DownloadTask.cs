/*
 * Describes the download of one Variant6 into a directory. It holds the variant, optional caller
 * state and a cancellation source together with the inherited progress values. The two public
 * constructors differ only in whether caller state is stored. Both create a not-started task with
 * a fresh Guid id and a new CancellationTokenSource, then forward to the internal constructor,
 * which validates and assigns.
 */
namespace Nokia.CareSuite.DataPackages.DownloadManager.Tasks
{
    using System;
    using System.Threading;
    using Nokia.CareSuite.DataPackages.DownloadManager.Properties;
    using Nokia.FiRe.Repository;

    /// <summary>
    /// Sealed, and all properties are set only in the constructor, so an instance does not change
    /// after it is built.
    /// </summary>
    public sealed class Variant6DownloadTask : DownloadTask
    {
        /// <summary>
        /// Leaves UserState null; each call gets a different id, even for the same variant.
        /// </summary>
        public Variant6DownloadTask(Variant6 variant, string downloadDirectory)
            : this(
                Guid.NewGuid().ToString(),
                variant, 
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

        public Variant6DownloadTask(Variant6 variant, string downloadDirectory, object userState)
            : this(
                Guid.NewGuid().ToString(), 
                variant, 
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
        /// A null variant, or a null or empty directory, raises ArgumentNullException before any
        /// property is set; taskId is not checked.
        /// </summary>
        internal Variant6DownloadTask(
            object taskId, 
            Variant6 variant, 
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
            if (variant == null)
            {
                throw new ArgumentNullException("variant");
            }

            if (string.IsNullOrEmpty(downloadDirectory))
            {
                throw new ArgumentNullException("downloadDirectory");
            }

            this.Id = taskId;
            this.Variant6 = variant;
            this.DownloadDirectory = downloadDirectory;
            this.UserState = userState;
            this.State = state;
            this.BytesReceived = bytesReceived;
            this.TotalBytesToReceive = totalBytesToReceive;
            this.ProgressPercentage = progressPercentage;
            this.Message = progressMessage;
            this.Error = error;
            this.CancellationTokenSouce = token;
            // Type is fixed to Variant6 rather than taken from a parameter.
            this.Type = DownloadTaskType.Variant6;
        }

        /// <summary>
        /// Gets the variant given to the <see cref="Variant6DownloadTask"/> constructor.
        /// </summary>
        /// <value>
        /// An object that represents a variant, passed to download methods.
        /// </value>
        public Variant6 Variant6 { get; private set; }

        /// <summary>
        /// Each public constructor supplies a new source, while the internal constructor stores
        /// whatever it is given, including null.
        /// </summary>
        public CancellationTokenSource CancellationTokenSouce { get; private set; }
    }
}
