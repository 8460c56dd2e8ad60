namespace Nokia.FiRe.Download
{
    using System;

    /// <summary>
    /// Provides data on file download progress.
    /// </summary>
    /// <typeparam name="TFile">The progress target file.</typeparam>
    public sealed class FileProgress<TFile> where TFile : class
    {
        private readonly TFile file;
        private readonly long bytesReceived;
        private readonly long totalBytesToReceive;
        private readonly int progressPercentage;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileProgress&lt;TFile&gt;"/> class.
        /// </summary>
        /// <param name="file">The progress target file.</param>
        /// <param name="bytesReceived">The number of bytes which have been downloaded.</param>
        /// <param name="totalBytesToReceive">The total number of bytes to be downloaded.</param>
        public FileProgress(TFile file, long bytesReceived, long totalBytesToReceive)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            this.bytesReceived = bytesReceived;
            this.totalBytesToReceive = totalBytesToReceive;
            this.progressPercentage = (int)(totalBytesToReceive != 0L 
                                      ? bytesReceived * 100 / totalBytesToReceive 
                                      : 0);
            this.file = file;
        }

        /// <summary>
        /// Gets the progress target file.
        /// </summary>
        public TFile File
        {
            get
            {
                return this.file;
            }
        }

        /// <summary>
        /// Gets the number of bytes which have been downloaded.
        /// </summary>
        public long BytesReceived
        {
            get
            {
                return this.bytesReceived;
            }
        }

        /// <summary>
        /// Gets the total number of bytes to be downloaded.
        /// </summary>
        public long TotalBytesToReceive
        {
            get
            {
                return this.totalBytesToReceive;
            }
        }

        /// <summary>
        /// Gets the percentage of the download which has completed.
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
