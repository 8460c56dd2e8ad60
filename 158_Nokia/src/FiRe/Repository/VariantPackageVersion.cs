namespace Nokia.FiRe.Repository
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Nokia.Enterprise;

    using ServiceModel = Nokia.Enterprise.Repository.ServiceModel;

    /// <summary>
    /// The description of a variant package version.
    /// </summary>
    public sealed class VariantPackageVersion
    {
        private readonly string softwareVersion;
        private readonly long certificateId;
        private readonly string variantVersion;
        private readonly ReadOnlyCollection<Version> versions;

        /// <summary>
        /// Initializes a new instance of the <see cref="VariantPackageVersion"/> class.
        /// </summary>
        /// <param name="softwareVersion">The software version.</param>
        /// <param name="certificateId">The certificate id.</param>
        /// <param name="variantVersion">The variant version.</param>
        /// <param name="versions">The collection of the versions in a particular variant package version.</param>
        public VariantPackageVersion(string softwareVersion, long certificateId, string variantVersion, IEnumerable<Version> versions)
        {
            this.softwareVersion = softwareVersion;
            this.certificateId = certificateId;
            this.variantVersion = variantVersion;
            if (versions == null)
            {
                this.versions = System.Array.AsReadOnly(new Version[0]);
            }
            else if (versions is ICollection<Version>)
            {
                var collection = versions as ICollection<Version>;
                var result = new Version[collection.Count];
                collection.CopyTo(result, 0);
                this.versions = System.Array.AsReadOnly(result);
            }
            else
            {
                this.versions = new List<Version>(versions).AsReadOnly();
            }
        }

        internal VariantPackageVersion(ServiceModel.VariantPackageVersion variantPackageVersion)
        {
            this.softwareVersion = variantPackageVersion.swVersion;
            this.certificateId = variantPackageVersion.certificateID;
            this.variantVersion = variantPackageVersion.variantVersion;
            this.versions = System.Array.AsReadOnly(System.Array.ConvertAll(variantPackageVersion.versions, elem => new Version(elem)));
        }

        /// <summary>
        /// Gets the software version.
        /// </summary>
        public string SoftwareVersion
        {
            get
            {
                return this.softwareVersion;
            }
        }

        /// <summary>
        /// Gets the certificate id.
        /// </summary>
        public long CertificateId
        {
            get
            {
                return this.certificateId;
            }
        }

        /// <summary>
        /// Gets the variant version.
        /// </summary>
        public string VariantVersion
        {
            get
            {
                return this.variantVersion;
            }
        }

        /// <summary>
        /// Gets the collection of the versions in a particular variant package version.
        /// </summary>
        public ReadOnlyCollection<Version> Versions
        {
            get
            {
                return this.versions;
            }
        }
    }
}
