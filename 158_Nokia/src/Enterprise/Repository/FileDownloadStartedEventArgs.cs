/*
 * Passes the details of one file download that is about to start to event handlers: the repository
 * file, the local file name it maps to and the caller's state object. Every value is fixed at
 * construction except SkipFile, the only writable member, which lets a handler ask that this file
 * not be downloaded. The flag only has an effect where the raising code reads it back after the
 * handlers return.
 */
namespace Nokia.Enterprise.Repository {
    /// <summary>
    /// Arguments passed to the FileDownloadStarted event of the FirmwareRepository object
    /// </summary>
    public class FileDownloadStartedEventArgs : System.EventArgs {
        private object userState;
        private RepositoryFile repositoryFile;
        private string localFileName;
        private bool skipFile;

        internal FileDownloadStartedEventArgs(RepositoryFile repositoryFile, string localFileName, object userState) {
            this.repositoryFile = repositoryFile;
            this.localFileName = localFileName;
            this.userState = userState;
            // Starts false so that, by default, nothing asks for the file to be skipped.
            this.skipFile = false;
        }

        /// <summary>
        /// Gets a value that represents the state of the operation. 
        /// </summary>
        public object UserState {
            get { return this.userState; }
        }

        /// <summary>
        /// Gets a value that represents the RepositoryFile that is about to be downloaded. 
        /// </summary>
        public RepositoryFile RepositoryFile {
            get { return this.repositoryFile; }
        }

        /// <summary>
        /// Gets a value that represents local file name related to RepositoryFile.
        /// </summary>
        public string LocalFileName {
            get { return this.localFileName; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether file is to be skipped and not downloaded.. 
        /// </summary>
        public bool SkipFile {
            get { return this.skipFile; }
            // All handlers of the event share this one instance, so a later handler can overwrite
            // the value an earlier one set.
            set { this.skipFile = value; }
        }
    }
}
