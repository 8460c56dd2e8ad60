namespace Nokia.FiRe.Repository
{
    /// <summary>
    /// Includes the install packet download information.
    /// </summary>
    public sealed class File5
    {
        private readonly string fileName;
        private readonly string relativePath;
        private readonly long fileSize;
        private readonly string downloadUrl;
        private readonly string checksum;
        private readonly int checksumType;
        private readonly int fileType;

        /// <summary>
        /// Creates a File5 instance.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="relativePath">The relative path.</param>
        /// <param name="fileSize">The file size.</param>
        /// <param name="downloadUrl">The URL to download.</param>
        /// <param name="checksum">The check sum.</param>
        /// <param name="checksumType">The check sum type.</param>
        /// <param name="fileType">The file type.</param>
        public File5(string fileName, string relativePath, long fileSize, string downloadUrl, string checksum, int checksumType, int fileType)
        {
            this.fileName = fileName;
            this.relativePath = relativePath;
            this.fileSize = fileSize;
            this.downloadUrl = downloadUrl;
            this.checksum = checksum;
            this.checksumType = checksumType;
            this.fileType = fileType;
        }

        internal File5(Nokia.Enterprise.Repository.ServiceModel.File5 file5)
        {
            this.fileName = file5.fileName;
            this.relativePath = file5.relativePath;
            this.fileSize = file5.fileSize;
            this.downloadUrl = file5.downloadURL;
            this.checksum = file5.checksum;
            this.checksumType = file5.checksumType;
            this.fileType = file5.fileType;
        }

        ///<summary>
        /// Gets the file name.
        ///</summary>
        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// Gets the relative path.
        /// </summary>
        public string RelativePath
        {
            get { return relativePath; }
        }

        /// <summary>
        /// Gets the file size.
        /// </summary>
        public long FileSize
        {
            get { return fileSize; }
        }

        /// <summary>
        /// Gets the URL to download.
        /// </summary>
        public string DownloadUrl
        {
            get { return downloadUrl; }
        }

        /// <summary>
        /// Gets the check sum.
        /// </summary>
        public string Checksum
        {
            get { return checksum; }
        }

        /// <summary>
        /// Gets the check sum type.
        /// </summary>
        public int ChecksumType
        {
            get { return checksumType; }
        }

        /// <summary>
        /// Gets the file type.
        /// </summary>
        public int FileType
        {
            get { return fileType; }
        }
    }
}
