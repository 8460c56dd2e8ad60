using System.ComponentModel;

namespace Nokia.Enterprise.Repository {

    /// <summary>
    /// Contains information about a completed repository file download operation.
    /// </summary>
    public class FileDownloadCompletedEventArgs : AsyncCompletedEventArgs {
        private RepositoryFile repositoryFile;
        private string localFileName;
        private bool skipped;

        internal FileDownloadCompletedEventArgs(System.Exception error, RepositoryFile repositoryFile, string localFileName, bool cancelled, bool skipped, object userState) : base(error, cancelled, userState) {
            this.repositoryFile = repositoryFile;
            this.localFileName = localFileName;
            this.skipped = skipped;
        }

        /// <summary>
        /// Gets the repository file.
        /// </summary>
        public RepositoryFile RepositoryFile {
            get {
                return this.repositoryFile;
            }
        }

        /// <summary>
        /// Gets the local file name.
        /// </summary>
        public string LocalFileName {
            get {
                return localFileName;
            }
        }

        /// <summary>
        /// Gets a value whether the download was skipped.
        /// </summary>
        public bool Skipped {
            get {
                return skipped;
            }
        }
    }

}
