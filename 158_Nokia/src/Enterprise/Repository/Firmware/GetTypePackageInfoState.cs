/*
 * Holds one type-package lookup's request and results: the type designator and file-type filter
 * are fixed at construction, and the file list can be read or replaced. The repository,
 * AsyncCallback and user state go to RepositoryState.
 */
using System;
using System.Collections.Generic;

namespace Nokia.Enterprise.Repository.Firmware
{
    internal class GetTypePackageInfoState : RepositoryState
    {
        private string typeDesignator;
        private int fileTypeFilter;
        private List<RepositoryFile> fileInfos;

        public GetTypePackageInfoState(FirmwareRepository repository, string typeDesignator, int fileTypeFilter, AsyncCallback userCallback, object userStateObject)
            : base(repository, userCallback, userStateObject)
        {
            this.typeDesignator = typeDesignator;
            this.fileTypeFilter = fileTypeFilter;
            // Starts as an empty list rather than null, so readers of FileInfos get a list before
            // any files are added.
            this.fileInfos = new List<RepositoryFile>();
        }

        public string TypeDesignator
        {
            get
            {
                return this.typeDesignator;
            }
        }

        public int FileTypeFilter
        {
            get
            {
                return this.fileTypeFilter;
            }
        }


        internal List<RepositoryFile> FileInfos
        {
            get
            {
                return fileInfos;
            }
            set
            {
                // Stores the given reference unchanged, so assigning null leaves FileInfos null.
                fileInfos = value;
            }
        }
    }
}
