/*
 * Reports how far a type packages download has got, as a count of packages done and a total, and
 * derives a whole-number percentage from the two.
 */
namespace Nokia.Enterprise.Repository.Firmware {
    using System;

    /// <summary>
    /// Event arguments for type packages download progress.
    /// </summary>
    public class TypePackagesDownloadProgressEventArgs : EventArgs {
        private int packagesDownloaded;
        private int totalNumberOfPackages;

        internal TypePackagesDownloadProgressEventArgs(int packagesDownloaded, int totalNumberOfPackages, object userState) {
            this.packagesDownloaded = packagesDownloaded;
            this.totalNumberOfPackages = totalNumberOfPackages;
        }

        /// <summary>
        /// Gets a value of how many packages the state machine has downloaded
        /// </summary>
        public int PackagesDownloaded {
            get { return this.packagesDownloaded; }
        }

        /// <summary>
        /// Gets a value of how many packages the state machine has to download
        /// </summary>
        public int TotalNumberOfPackages {
            get { return this.totalNumberOfPackages; }
        }

        /// <summary>
        /// Gets a value of what percentage the state machine has completed
        /// </summary>
        public int ProgressPercentage {
            // Divides as floats, scales by 100 and rounds with Convert.ToInt32. For example, 1 of
            // 3 gives 33.33 and so 33, while 2 of 3 gives 66.67 and so 67. A total of 0 produces
            // NaN or infinity, for which Convert.ToInt32 throws OverflowException.
            get { return Convert.ToInt32((float)this.packagesDownloaded / (float)this.totalNumberOfPackages * 100d); }
        }
    }
}
