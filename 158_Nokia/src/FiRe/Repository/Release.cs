using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.FiRe.Repository
{
    /// <summary>
    /// Represents a Release.
    /// </summary>
    public sealed class Release
    {
        #region Variables
        private readonly long releaseId;
        private readonly string version;
        private readonly ReadOnlyCollection<File> files;
        #endregion

        #region Constructors + Destructor
        /// <summary>
        /// Creates a new instance of the Release class.
        /// </summary>
        /// <param name="releaseId">The release Id.</param>
        /// <param name="version">The release version.</param>
        /// <param name="files">The files in the release.</param>
        public Release(long releaseId, string version, IEnumerable<File> files)
        {
            this.releaseId = releaseId;
            this.version = version;
            if (files == null)
            {
                this.files = Array.AsReadOnly(new File[0]);
            }
            else
            {
                ICollection<File> collection = files as ICollection<File>;
                if (collection != null)
                {
                    File[] newFiles = new File[collection.Count];
                    collection.CopyTo(newFiles, 0);
                    this.files = Array.AsReadOnly(newFiles);
                }
                else
                {
                    List<File> list = new List<File>(files);

                    this.files = list.AsReadOnly();
                }
            }
        }

        internal Release(Nokia.FiRe.Repository.ServiceModel.Release release)
        {
            releaseId = release.releaseID;
            version = release.version;
            files = Array.AsReadOnly(Array.ConvertAll(
                release.files, 
                delegate(Nokia.FiRe.Repository.ServiceModel.File elem) {
                    return new File(elem);
                }));
        }
        #endregion

        #region Public interface
        /// <summary>
        /// Returns the release id.
        /// </summary>
        public long ReleaseId
        {
            get { return releaseId; }
        }

        /// <summary>
        /// Returns the release version.
        /// </summary>
        public string Version
        {
            get { return version; }
        }

        /// <summary>
        /// Returns a ReadOnlyCollection with the files in the release.
        /// </summary>
        public ReadOnlyCollection<File> Files
        {
            get { return files; }
        }
        #endregion
    }
}
