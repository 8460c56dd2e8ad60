namespace Nokia.FiRe.Repository
{
    using ServiceModel = Nokia.Enterprise.Repository.ServiceModel;

    /// <summary>
    /// File information.
    /// </summary>
    public sealed class File
    {
        private readonly string fileName;
        private readonly string relativePath;
        private readonly long fileSize;
        private readonly string downloadUrl;

        /// <summary>
        /// Initializes a new instance of the <see cref="File"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="relativePath">The file relative path.</param>
        /// <param name="fileSize">The file size.</param>
        /// <param name="downloadUrl">The file download URL.</param>
        public File(string fileName, string relativePath, long fileSize, string downloadUrl)
        {
            this.fileName = fileName;
            this.relativePath = relativePath;
            this.fileSize = fileSize;
            this.downloadUrl = downloadUrl;
        }

        internal File(ServiceModel.File file)
        {
            this.fileName = file.fileName;
            this.relativePath = file.relativePath;
            this.fileSize = file.fileSize;
            this.downloadUrl = file.downloadURL;
        }

        /// <summary>
        /// Gets the file name.
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }

        /// <summary>
        /// Gets the file relative path.
        /// </summary>
        public string RelativePath
        {
            get
            {
                return this.relativePath;
            }
        }

        /// <summary>
        /// Gets the file size.
        /// </summary>
        public long FileSize
        {
            get
            {
                return this.fileSize;
            }
        }

        /// <summary>
        /// Gets the file download url.
        /// </summary>
        public string DownloadUrl
        {
            get
            {
                return this.downloadUrl;
            }
        }
    }
}
