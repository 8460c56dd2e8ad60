using System;
using Nokia.Enterprise.Repository.ServiceModel;

using F32 = Nokia.Enterprise.Repository.ServiceModel.File4;

namespace Nokia.FiRe.Repository
{
    public sealed class File4
    {
        /// <summary>
        /// Initializes a File.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="relativePath"></param>
        /// <param name="fileSize"></param>
        /// <param name="downloadUrl"></param> 
        /// <param name="checksum">The checksum</param>
        /// <param name="checksumType">The checksum type</param>
        public File4( 
            string fileName, 
            string relativePath,
            long   fileSize,
            string downloadUrl,
            string checksum,
            int    checksumType
            )
        {
            this.fileName     = fileName;
            this.relativePath = relativePath;
            this.fileSize     = fileSize;
            this.downloadUrl  = downloadUrl;
            this.checksum     = checksum;
            this.checksumType = checksumType;

        }

        /// <summary>
        /// Initializes a File.
        /// </summary>
        /// <param name="file4">
        /// The file.
        /// </param>
        internal File4( F32 file4 ) {
            fileName          = file4.fileName    ;
            relativePath      = file4.relativePath;
            fileSize          = file4.fileSize    ;
            downloadUrl       = file4.downloadURL ;
            checksum          = file4.checksum    ;
            checksumType      = file4.checksumType;
        } // File4

        public string FileName { get { return fileName; } }

        public string RelativePath
        {
            get { return relativePath; }
        }

        public long FileSize { 
            get { return fileSize; } 
        }

        public string DownloadUrl
        {
            get { return downloadUrl; }
        }
        /// <summary>
        /// Checksum of the pkg file.
        /// </summary>
        public string Checksum
        {
            get { return this.checksum; }
        }
        /// <summary>
        /// Type of the Checksum. 
        /// </summary>
        public int ChecksumType
        {
            get { return this.checksumType; }
        }
        /// <summary>
        /// The Name of the pkg file
        /// </summary>
        private readonly string fileName         ;
        /// <summary>
        /// The location pkg file
        /// </summary>
        private readonly string relativePath     ;
        /// <summary>
        /// The Size of the pkg file
        /// </summary> 
        private readonly long   fileSize         ;
        /// <summary>
        /// The URL for the pkg
        /// </summary>
        private readonly string downloadUrl      ;
        /// <summary>
        /// Checksum of the pkg file
        /// </summary>
        private readonly string checksum         ;
        /// <summary>
        /// Type of the Checksum
        /// </summary>
        private readonly int    checksumType     ;
    }
}
