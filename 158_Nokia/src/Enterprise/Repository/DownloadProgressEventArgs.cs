namespace Nokia.Enterprise.Repository
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Contains information about how much of the total bytes to download has been downloaded.
    /// </summary>
    public class DownloadProgressEventArgs : ProgressChangedEventArgs
    {        
        private long bytesReceived;

        private long totalBytesToReceive;

        private bool cancel;

        internal DownloadProgressEventArgs(long bytesReceived, long totalBytesToReceive, object userState)            
            : base(totalBytesToReceive != 0 ? Convert.ToInt32((float)bytesReceived * 100d / (float)totalBytesToReceive) : 0, userState)
        {            
            this.bytesReceived = bytesReceived;
            this.totalBytesToReceive = totalBytesToReceive;
            this.cancel = false;
        }

        /// <summary>
        /// Gets the number of bytes received.
        /// </summary>
        /// <value>Number of bytes received.</value>
        public long BytesReceived
        {
            get 
            {
                return this.bytesReceived; 
            }
        }

        /// <summary>
        /// Gets the total number of bytes in a download.
        /// </summary>
        /// <value>Total number of bytes to receive.</value>
        public long TotalBytesToReceive
        {
            get 
            { 
                return this.totalBytesToReceive; 
            }
        }

        /// <summary>
        /// Gets or sets whether the pending operation should be cancelled.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return this.cancel;
            }

            set
            {
                this.cancel = value;
            }
        }
    }
}
