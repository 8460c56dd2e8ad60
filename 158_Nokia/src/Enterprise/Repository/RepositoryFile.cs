using Nokia.Enterprise;
using System.IO;
using Nokia.Enterprise.Repository.ServiceModel;

namespace Nokia.Enterprise.Repository
{
    /// <summary>
    /// Defines properties for specifying information about repository file.
    /// </summary>
    public class RepositoryFile
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the flag for specifying whether the file is optional or not.  
        /// </summary>
        public OptionalStatus Optional
        {
            get { return optional; }
            internal set { optional = value; }
        }

        /// <summary>
        /// Gets the download URL of the file.
        /// </summary>
        public string DownloadUrl
        {
            get { return downloadUrl; }
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the relative path of the file.
        /// </summary>
        public string RelativePath
        {
            get { return relativePath; }
        }

        /// <summary>
        /// Gets the size of the file.
        /// </summary>
        public long Size
        {
            get { return size; }
        }

        /// <summary>
        /// Checksum.
        /// </summary>
        public string Checksum
        {
            get { return this.checksum; }
        }

        /// <summary>
        /// The type of the Checksum
        /// </summary>
        public int ChecksumType
        {
            get { return this.checksumType; }
        }

        /// <summary>
        /// The type of the FileType
        /// </summary>
        public int FileType
        {
            get { return this.fileType; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="file"></param>
        internal RepositoryFile(
          Nokia.Enterprise.Repository.File file
        )
        {
            downloadUrl = file.downloadURL;
            name = Path.GetFileName(file.fileName);
            relativePath = file.relativePath;
            size = file.fileSize;
            this.checksum = null;
            this.checksumType = 0;
            optional = OptionalStatus.Unknown;
        } // RepositoryFile

        internal RepositoryFile(
            Nokia.Enterprise.Repository.File4 file
        )
        {
            this.downloadUrl = file.downloadURL;
            this.name = Path.GetFileName(file.fileName);
            this.relativePath = file.relativePath;
            this.size = file.fileSize;
            this.checksum = file.checksum;
            this.checksumType = file.checksumType;
            optional = OptionalStatus.Unknown;
        } // RepositoryFile

        internal RepositoryFile(
            Nokia.Enterprise.Repository.File5 file
        )
        {
            this.downloadUrl = file.downloadURL;
            this.name = Path.GetFileName(file.fileName);
            this.relativePath = file.relativePath;
            this.size = file.fileSize;
            this.checksum = file.checksum;
            this.checksumType = file.checksumType;
            this.fileType = file.fileType;
            optional = OptionalStatus.Unknown;
        }
        #endregion

        #region Private fields

        private OptionalStatus optional;
        private string downloadUrl;
        private string name;
        private string relativePath;
        private long size;
        private string checksum;
        private int checksumType;
        private int fileType;

        #endregion
    } // RepositoryFile
} // Repository
