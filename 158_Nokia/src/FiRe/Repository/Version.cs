namespace Nokia.FiRe.Repository {
    using System;

    /// <summary>
    /// Contains the version data.
    /// </summary>
    public sealed class Version {

        private readonly long versionId;
        private readonly string version;

        /// <summary>
        /// Initializes a new instance of the <see cref="Version"/> class.
        /// </summary>
        /// <param name="versionId">The version id.</param>
        /// <param name="version">The version.</param>
        public Version(long versionId, string version) {
            this.versionId = versionId;
            this.version = version;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Version"/> class.
        /// </summary>
        /// <param name="version">The version.</param>
        internal Version(Nokia.Enterprise.Repository.ServiceModel.Version version) {
            this.versionId = version.versionID;
            this.version = version.version;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public long VersionId {
            get {
                return this.versionId;
            }
        }

        /// <summary>
        /// Gets the version string.
        /// </summary>
        /// <remarks>This is the value visible to the user.</remarks>
        public string VersionString {
            get {
                return this.version;
            }
        }
    }

}
