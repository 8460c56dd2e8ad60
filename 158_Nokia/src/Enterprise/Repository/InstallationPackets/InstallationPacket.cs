/*
 * Turns a service-side install packet into a client object with its ids, version, description and
 * files, converting each service File into a RepositoryFile. The files are kept in a private List
 * that only the constructor fills, and Files hands out read-only views of it.
 */
namespace Nokia.Enterprise.Repository.InstallationPackets {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public class InstallationPacket {
        private long applicationId;
        private string description;
        private List<RepositoryFile> files;
        private long packetId;
        private string version;

        internal InstallationPacket(InstallPacket installPacket) {
            this.applicationId = installPacket.applicationID;
            this.description = installPacket.description;
            this.packetId = installPacket.installPacketID;
            this.version = installPacket.version;

            this.files = new List<RepositoryFile>();
            // The service files array has to be non-null, because foreach over a null array throws
            // NullReferenceException. An empty array gives an empty list.
            foreach (File f in installPacket.files) {
                this.files.Add(new RepositoryFile(f));
            }
        }

        /// <summary>
        /// Installation packet application ID
        /// </summary>
        public long ApplicationId {
            get { return this.applicationId; }
        }

        /// <summary>
        /// Description of the installation packet.
        /// </summary>
        public string Description {
            get { return this.description; }
        }

        /// <summary>
        /// List of files associated with the installation packet.
        /// </summary>
        public ReadOnlyCollection<RepositoryFile> Files {
            // Creates a new read-only wrapper over the same list on each call, so callers cannot
            // add or remove files through it.
            get { return this.files.AsReadOnly(); }
        }

        /// <summary>
        /// Installation packet ID
        /// </summary>
        public long PacketId {
            get { return this.packetId; }
        }

        /// <summary>
        /// Version of the installation packet.
        /// </summary>
        public string Version {
            get { return this.version; }
        }
    }
}
