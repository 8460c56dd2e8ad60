namespace Nokia.FiRe.Download
{
    using System;

    /// <summary>
    /// A progress report created by the <see cref="FileDownloader"/> class.
    /// </summary>
    /// <typeparam name="TFile">Type of file that has subscribed to downloader's progress reports.</typeparam>
    public class BatchProgress<TFile> where TFile : class
    {
        private readonly long bytesReceived;

        private readonly long totalBytesToReceive;

        private readonly FileProgress<TFile> fileProgress;

        private readonly int progressPercentage;

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchProgress"/> class.
        /// </summary>
        /// <param name="bytesReceived">The number of bytes received from all files so far.</param>
        /// <param name="totalBytesToReceive">The total number of bytes in a batch.</param>
        /// <param name="fileProgress">The file whose download create current progress report.</param>
        public BatchProgress(
            long bytesReceived,
            long totalBytesToReceive,
            FileProgress<TFile> fileProgress)
        {
            if (fileProgress == null)
            {
                throw new ArgumentNullException("fileProgress");
            }

            this.bytesReceived = bytesReceived;
            this.totalBytesToReceive = totalBytesToReceive;
            this.fileProgress = fileProgress;
            this.progressPercentage = (int)(totalBytesToReceive != 0L ? bytesReceived * 100L / totalBytesToReceive : 0L);
        }

        /// <summary>
        /// Gets the file progress that has triggered the batch progress report.
        /// </summary>
        public FileProgress<TFile> FileProgress
        {
            get
            {
                return this.fileProgress;
            }
        }

        /// <summary>
        /// Gets the total number of bytes downloaded from all files.
        /// </summary>
        public long BytesReceived
        {
            get
            {
                return this.bytesReceived;
            }
        }

        /// <summary>
        /// Gets the total number of bytes to download.
        /// </summary>
        public long TotalBytesToReceive
        {
            get
            {
                return this.totalBytesToReceive;
            }
        }

        /// <summary>
        /// Gets the progress percentage of file downloading.
        /// </summary>
        public int ProgressPercentage
        {
            get
            {
                return this.progressPercentage;
            }
        }
    }
}
