using System;

namespace Nokia.CareSuite.PlugIns.MandatoryFileUpdater
{
    /// <summary>
    /// EventArgs for the DownloadStartingEvent. This event is raised
    /// the moment the actual download is about to start.
    /// </summary>
    public class DownloadStartingEventArgs : AsyncStartingEventArgs
    {
        readonly long totalBytesToReceive;

        public DownloadStartingEventArgs(long totalBytesToReceive, object userState)
            : base(userState)
        {
            this.totalBytesToReceive = totalBytesToReceive;
        }

        /// <summary>
        /// The total bytes that will be downloaded when the Download 
        /// operation completes. This event is raised before the operation
        /// begins.
        /// </summary>
        public long TotalBytesToReceive
        {
            get { return this.totalBytesToReceive; }
        }
    }
}
