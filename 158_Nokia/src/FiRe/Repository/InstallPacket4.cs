/*
 * Represents one installation packet as an immutable value, made either from plain arguments or
 * internally from the service's ServiceModel.InstallPacket4 record. It keeps two ids, a version
 * string, a description string and a read-only snapshot of the packet's files as client-side File4
 * objects.
 */
namespace Nokia.FiRe.Repository {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Nokia.Enterprise.Repository.ServiceModel;

    using ServiceModel = Nokia.Enterprise.Repository.ServiceModel;

    /// <summary>
    /// Represents an installation packet in the Software Repository.
    /// </summary>
    public sealed class InstallPacket4 {
        private readonly long installPacketId;
        private readonly long applicationId;
        private readonly string version;
        private readonly string description;
        /// <summary>
        /// A read-only wrapper over an array that only this object holds, so neither Files nor the
        /// caller's original collection can change it.
        /// </summary>
        private readonly ReadOnlyCollection<File4> files;

        /// <summary>
        /// Initializes a new instance of the InstallPacket class.
        /// </summary>
        /// <param name="installPacketId">Software Repository identifier.</param>
        /// <param name="applicationId"> Software Repository identifier.</param>
        /// <param name="version">Installation packet version.</param>
        /// <param name="description">Installaltion packet description.</param>
        /// <param name="files">Files in this installation packet.</param>
        public InstallPacket4(long installPacketId, long applicationId, string version, string description,
                              IEnumerable<File4> files) {
            this.installPacketId = installPacketId;
            this.applicationId = applicationId;
            this.version = version;
            this.description = description;
            // A null file list becomes an empty collection. The early return skips the copying
            // below, since every other field is already set.
            if (files == null) {
                this.files = Array.AsReadOnly(new File4[] { });
                return;
            }
            var collection = files as ICollection<File4>;
            // Copies into an exactly sized array when the count is known, and otherwise lets List
            // enumerate the sequence once. Both give a snapshot that later changes to the source
            // do not affect.
            if (collection != null) {
                var fileArray = new File4[collection.Count];
                collection.CopyTo(fileArray, 0);
                this.files = Array.AsReadOnly(fileArray);
            } else {
                this.files = new List<File4>(files).AsReadOnly();
            }
        }

        internal InstallPacket4(ServiceModel.InstallPacket4 installPacket4) {
            this.installPacketId = installPacket4.installPacketID;
            this.applicationId = installPacket4.applicationID;
            this.version = installPacket4.version;
            this.description = installPacket4.description;
            // Converts each service File4 to a client File4. The service record's files array has
            // to be non-null here, because Array.ConvertAll throws on a null array and no empty
            // default is used.
            this.files = Array.AsReadOnly(
                Array.ConvertAll(installPacket4.files, delegate(ServiceModel.File4 elem) { return new File4(elem); })
                );
        }

        /// <summary>
        /// Gets the identifier for this installation packet.
        /// </summary>
        public long InstallPacketId {
            get { return this.installPacketId; }
        }

        /// <summary>
        /// Gets the identifier for the application this installation packet is for.
        /// </summary>
        public long ApplicationId {
            get { return this.applicationId; }
        }

        /// <summary>
        /// Gets the version of this installation packet.
        /// </summary>
        public string Version {
            get { return this.version; }
        }

        /// <summary>
        /// Gets the description for this installation packet.
        /// </summary>
        public string Description {
            get { return this.description; }
        }

        /// <summary>
        /// Gets the files under this installation packet.
        /// </summary>
        public ReadOnlyCollection<File4> Files {
            get { return this.files; }
        }
    }
}
