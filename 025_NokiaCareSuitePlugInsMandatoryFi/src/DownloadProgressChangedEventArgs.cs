using System.ComponentModel;

namespace Nokia.CareSuite.PlugIns.MandatoryFileUpdater
{
    /// <summary>
    /// ProgressChangedEventArgs for the DownloadProgressChangedEvent. This event
    /// basically provides access to download statistics.
    /// </summary>
    public class DownloadProgressChangedEventArgs : ProgressChangedEventArgs
    {
        /// <summary>
        /// This is the bytes received at the time the event was generated.
        /// </summary>
        readonly long bytesReceived;

        /// <summary>
        /// This is the total bytes to receive over the connection.
        /// </summary>
        readonly long totalBytesToReceive;

        public DownloadProgressChangedEventArgs(long bytesReceived, long totalBytesToReceive, object userState) :
            base(GetProgressPercentage(bytesReceived, totalBytesToReceive), userState)
        {
            this.bytesReceived = bytesReceived;
            this.totalBytesToReceive = totalBytesToReceive;
        }

        /// <summary>
        /// This property tells the caller how many bytes are there
        /// to download.
        /// </summary>
        public long TotalBytesToReceive
        {
            get { return this.totalBytesToReceive; }
        }

        /// <summary>
        /// This property tells the caller how many bytes were already
        /// downloaded.
        /// </summary>
        public long BytesReceived
        {
            get { return this.bytesReceived; }
        }

        private static int GetProgressPercentage(long bytesReceived, long totalBytesToReceive)
        {
            if (totalBytesToReceive < 0)
                return 0;
            if (totalBytesToReceive == 0)
                return 100;

            return (int) ((100*bytesReceived)/totalBytesToReceive);
        }
    }
}
