/*
 * Carries the download that a manager event reports, so handlers receive it together with the
 * sender.
 */
namespace Nokia.CareSuite.Downloads {
    using System;

    public class DownloadEventArgs : EventArgs {
        private readonly IDownload download;

        public DownloadEventArgs(IDownload download) {
            this.download = download;
        }

        public IDownload Download {
            get { return this.download; }
        }
    }
}
