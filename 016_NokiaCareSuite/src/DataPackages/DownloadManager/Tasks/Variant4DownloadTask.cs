namespace Nokia.CareSuite.DataPackages.DownloadManager.Tasks
{
    using System;
    using System.Threading;
    using Nokia.CareSuite.DataPackages.DownloadManager.Properties;
    using Nokia.FiRe.Repository;

    /// <summary>
    /// Provides data for the event raised when a download of a variant-specified files is completed.
    /// </summary>
    /// <remarks>
    /// See members documentation for details.
    /// </remarks>
    public sealed class Variant4DownloadTask : DownloadTask
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Variant4DownloadTask"/> class.
        /// </summary>
        /// <param name="variant">An object that represents a variant, passed to download methods.</param>
        /// <param name="downloadDirectory">The directory where downloaded file will be stored.</param>
        /// <param name="userState">An object given to the download method.</param>
        /// <exception cref="ArgumentNullException"><paramref name="variant"/> or <paramref name="downloadDirectory"/> is null.</exception>
        public Variant4DownloadTask(Variant4 variant, string downloadDirectory, object userState) 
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
        /// Initializes a new instance of the <see cref="Variant4DownloadTask"/> class.
        /// </summary>
        /// <param name="variant">An object that represents a variant, passed to download methods.</param>
        /// <param name="downloadDirectory">The directory where downloaded file will be stored.</param>
        /// <exception cref="ArgumentNullException"><paramref name="variant"/> or <paramref name="downloadDirectory"/> is null.</exception>
        public Variant4DownloadTask(Variant4 variant, string downloadDirectory) 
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

        internal Variant4DownloadTask(
            object taskId, 
            Variant4 variant,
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
            this.Variant4 = variant;
            this.DownloadDirectory = downloadDirectory;
            this.UserState = userState;
            this.State = state;
            this.BytesReceived = bytesReceived;
            this.TotalBytesToReceive = totalBytesToReceive;
            this.ProgressPercentage = progressPercentage;
            this.Message = progressMessage;
            this.Error = error;
            this.CancellationTokenSouce = token;
            this.Type = DownloadTaskType.Variant4;
        }

        /// <summary>
        /// Gets the variant given to the <see cref="Variant4DownloadTask"/> constructor.
        /// </summary>
        /// <value>
        /// An object that represents a variant, passed to download methods.
        /// </value>
        public Variant4 Variant4 { get; private set; }

        /// <summary>
        /// Gets the task cancellationTokenSouce
        /// </summary>
        public CancellationTokenSource CancellationTokenSouce { get; private set; }
    }
}
