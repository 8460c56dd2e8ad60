namespace Nokia.Enterprise.Repository.Firmware
{
    using System.Collections.Generic;

    /// <summary>
    /// Provides access to the variant package version details.
    /// </summary>
    public class VariantPackageVersion
    {
        /// <summary>
        /// Provides access to information on an individual version.
        /// </summary>
        public class VersionInfo
        {
            private long versionId;
            private string version;

            /// <summary>
            /// The constructor for VersionInfo.
            /// </summary>
            /// <param name="versionId"> version ID.</param>
            /// <param name="version"> Version string.</param>
            internal VersionInfo(long versionId, string version)
                : base()
            {
                this.versionId = versionId;
                this.version = version;
            }

            /// <summary>
            /// Gets Version ID.
            /// </summary>
            public long VersionId
            {
                get { return versionId; }
            }
            /// <summary>
            /// Gets version string.
            /// </summary>
            public string Version
            {
                get { return version; }
            }
        }

        private string softwareVersion;
        private long certificateId;
        private List<VersionInfo> versions = new List<VersionInfo>();

        /// <summary>
        /// Variant package version constructor
        /// </summary>
        /// <param name="softwareVersion"> Software version.</param>
        /// <param name="certificateId"> Certificate ID.</param>
        internal VariantPackageVersion(string softwareVersion, long certificateId)
        {
            this.softwareVersion = softwareVersion;
            this.certificateId = certificateId;
        }

        /// <summary>
        /// Retrieves software version.
        /// </summary>
        public string SoftwareVersion
        {
            get { return softwareVersion; }
        }
        /// <summary>
        /// Gets certificate ID.
        /// </summary>
        public long CertificateId
        {
            get { return certificateId; }
        }
        /// <summary>
        /// Gets list of versions.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<VersionInfo> Versions
        {
            get { return versions.AsReadOnly(); }
        }

    }
}
