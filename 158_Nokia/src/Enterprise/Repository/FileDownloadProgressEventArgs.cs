namespace Nokia.Enterprise.Repository
{
    /// <summary>
    /// Contains information about how much of the total bytes to download has been downloaded reported from one file.
    /// </summary>
    public class FileDownloadProgressEventArgs: DownloadProgressEventArgs
    {
        private RepositoryFile repositoryFile;

        internal FileDownloadProgressEventArgs(
            long bytesReceived,
            long totalBytesToReceive,
            RepositoryFile repositoryFile,
            object userState)
            : base(bytesReceived, totalBytesToReceive, userState)
        {
            this.repositoryFile = repositoryFile;
        }

        /// <summary>Gets the repository file that reported this progress change.</summary>
        public RepositoryFile RepositoryFile
        {
            get
            {
                return this.repositoryFile;
            }
        }
    }
}
