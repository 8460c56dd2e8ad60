/*
 * Immutable progress snapshots, and the event arguments that carry them from a download to its
 * ProgressChanged handlers.
 */
namespace Nokia.CareSuite.Downloads {
    using System;

    public sealed class DownloadProgressInfo {
        private readonly long bytesDownloaded;
        /// <summary>
        /// Null when any file's size is unknown, because the runner sums nullable sizes.
        /// </summary>
        private readonly long? totalbytes;
        /// <summary>
        /// Percentage of totalbytes already downloaded, as computed by the runner. It is null
        /// whenever the total is null, and 100 when the total is zero.
        /// </summary>
        private readonly int? progressPercentage;

        public DownloadProgressInfo(long bytesDownloaded, long? totalbytes, int? progressPercentage) {
            this.bytesDownloaded = bytesDownloaded;
            this.totalbytes = totalbytes;
            this.progressPercentage = progressPercentage;
        }

        public long BytesDownloaded {
            get { return this.bytesDownloaded; }
        }

        public int? ProgressPercentage {
            get { return this.progressPercentage; }
        }

        public long? Totalbytes {
            get { return this.totalbytes; }
        }
    }

    public class DownloadProgressInfoEventArgs : EventArgs {
        private readonly DownloadProgressInfo progressInfo;

        public DownloadProgressInfoEventArgs(DownloadProgressInfo progressInfo) {
            this.progressInfo = progressInfo;
        }

        public DownloadProgressInfo DownloadProgressInfo {
            get { return this.progressInfo; }
        }
    }
}
