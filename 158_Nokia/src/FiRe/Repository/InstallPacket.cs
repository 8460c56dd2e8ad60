using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.FiRe.Repository
{
    /// <summary>
    /// Includes the install packet information.
    /// </summary>
    public sealed class InstallPacket
    {
        private readonly long installPacketId;
        private readonly long applicationId;
        private readonly string version;
        private readonly string description;
        private readonly ReadOnlyCollection<File> files;

        /// <summary>
        /// Creates an InstallPacket instance.
        /// </summary>
        /// <param name="installPacketId">The install packet's ID.</param>
        /// <param name="applicationId">The application ID that it belongs to.</param>
        /// <param name="version">The version.</param>
        /// <param name="description">The description.</param>
        /// <param name="files">The files.</param>
        public InstallPacket(long installPacketId, long applicationId, string version, string description, IEnumerable<File> files)
        {
            this.installPacketId = installPacketId;
            this.applicationId = applicationId;
            this.version = version;
            this.description = description;
            
            if (files == null)
            {
                this.files = Array.AsReadOnly(new File[] { });
            }
            else if (files is ICollection<File>)
            {
                var tmp = new File[((ICollection<File>)files).Count];
                ((ICollection<File>)files).CopyTo(tmp, 0);
                this.files = Array.AsReadOnly(tmp);
            }
            else
            {
                this.files = new List<File>(files).AsReadOnly();
            }
        }

        internal InstallPacket(Nokia.Enterprise.Repository.ServiceModel.InstallPacket installPacket)
        {
            this.installPacketId = installPacket.installPacketID;
            this.applicationId = installPacket.applicationID;
            this.version = installPacket.version;
            this.description = installPacket.description;

            this.files = Array.AsReadOnly(Array.ConvertAll(installPacket.files, elem => new File(elem)));
        }

        /// <summary>
        /// Gets the install packet ID.
        /// </summary>
        public long InstallPacketId
        {
            get { return installPacketId; }
        }

        /// <summary>
        /// Gets the application ID.
        /// </summary>
        public long ApplicationId
        {
            get { return applicationId; }
        }

        /// <summary>
        /// Gets the version.
        /// </summary>
        public string Version
        {
            get { return version; }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description
        {
            get { return description; }
        }

        /// <summary>
        /// Gets the list of install files.
        /// </summary>
        public ReadOnlyCollection<File> Files
        {
            get { return files; }
        }

    }
}
