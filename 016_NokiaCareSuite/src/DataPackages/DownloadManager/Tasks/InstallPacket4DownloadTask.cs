namespace Nokia.CareSuite.DataPackages.DownloadManager.Tasks
{
    using System;
    using System.Threading;
    using Nokia.CareSuite.DataPackages.DownloadManager.Properties;
    using Nokia.FiRe.Repository;

    /// <summary>
    /// Provides data for the event raised when a download of an install package is completed.
    /// </summary>
    /// <remarks>
    /// See members documentation for details.
    /// </remarks>
    public class InstallPacket4DownloadTask : DownloadTask
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstallPacket4DownloadTask"/> class.
        /// </summary>
        /// <param name="packet">An object that represents an install package, passed to download methods.</param>
        /// <param name="downloadDirectory">The directory where downloaded file will be stored.</param>
        /// <exception cref="ArgumentNullException"><paramref name="packet"/> or <paramref name="downloadDirectory"/> is null.</exception>
        public InstallPacket4DownloadTask(
            InstallPacket4 packet,
            string downloadDirectory)
            : this(
                Guid.NewGuid().ToString(),
                packet,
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
        /// Initializes a new instance of the <see cref="InstallPacket4DownloadTask"/> class.
        /// </summary>
        /// <param name="packet">An object that represents an install package, passed to download methods.</param>
        /// <param name="downloadDirectory">The directory where downloaded file will be stored.</param>
        /// <param name="userState">An object given to the download method.</param>
        /// <exception cref="ArgumentNullException"><paramref name="packet"/> or <paramref name="downloadDirectory"/> is null.</exception>
        public InstallPacket4DownloadTask(
            InstallPacket4 packet,
            string downloadDirectory,
            object userState)
            : this(
                Guid.NewGuid().ToString(),
                packet,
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

        internal InstallPacket4DownloadTask(
            object taskId,
            InstallPacket4 packet,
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
            if (packet == null)
            {
                throw new ArgumentNullException("packet");
            }

            if (string.IsNullOrEmpty(downloadDirectory))
            {
                throw new ArgumentNullException("downloadDirectory");
            }

            this.Id = taskId;
            this.InstallPacket = packet;
            this.DownloadDirectory = downloadDirectory;
            this.UserState = userState;
            this.State = state;
            this.BytesReceived = bytesReceived;
            this.TotalBytesToReceive = totalBytesToReceive;
            this.ProgressPercentage = progressPercentage;
            this.Message = progressMessage;
            this.Error = error;
            this.CancellationTokenSouce = token;
            this.Type = DownloadTaskType.InstallPacket4;
        }

        /// <summary>
        /// Gets the install package given to the <see cref="InstallPacket4DownloadTask"/> constructor.
        /// </summary>
        /// <value>An object that represents an install package, passed to download methods.</value>
        public InstallPacket4 InstallPacket { get; private set; }

        /// <summary>
        /// Gets the task cancellationTokenSouce
        /// </summary>
        public CancellationTokenSource CancellationTokenSouce { get; private set; }
    }
}
