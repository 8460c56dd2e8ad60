/*
 * Carries the inputs of one asynchronous type package download: a type designator, a target
 * directory and an integer file type filter. It also holds the callback, user state, repository
 * and completion signalling it inherits through RepositoryState. The three inputs are fixed at
 * construction.
 */
#pragma warning disable 1591

namespace Nokia.Enterprise.Repository.Firmware
{
    using System;

    internal class DownloadTypePackageState : RepositoryState
    {
        private string typeDesignator;

        private string downloadDirectory;

        private int fileTypeFilter;

        /// <summary>
        /// Stays null until assigned through TplLocalFileName, since the constructor never sets it.
        /// </summary>
        private string tplLocalFileName;

        public DownloadTypePackageState(
            FirmwareRepository repository,
            string typeDesignator,
            string downloadDirectory,
            int fileTypeFilter,
            AsyncCallback userCallback,
            object userStateObject)
            : base(repository, userCallback, userStateObject)
        {
            this.typeDesignator = typeDesignator;
            this.downloadDirectory = downloadDirectory;
            this.fileTypeFilter = fileTypeFilter;
        }

        public string TypeDesignator
        {
            get
            {
                return this.typeDesignator;
            }
        }

        public string DownloadDirectory
        {
            get
            {
                return this.downloadDirectory;
            }
        }

        public int FileTypeFilter
        {
            get
            {
                return this.fileTypeFilter;
            }
        }

        /// <summary>
        /// Unlike the other three values, this one can change after construction, through an
        /// internal setter.
        /// </summary>
        internal string TplLocalFileName
        {
            get
            {
                return this.tplLocalFileName;
            }

            set
            {
                this.tplLocalFileName = value;
            }
        }
    }
}
