using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NE = Nokia.Enterprise.Repository.ServiceModel;

namespace Nokia.FiRe.Repository
{
    /// <summary>
    /// A version that identifies an underlying content.
    /// </summary>
    public sealed class VariantVersion
    {
        private readonly string softwareVersion;
        private readonly long certificateId;
        private readonly ReadOnlyCollection<Version> versions;

        private static readonly Converter<NE.Version, Version> VersionConverter = delegate(NE.Version elem) { return new Version(elem); };

        /// <summary>
        /// Constructs a new object.
        /// </summary>
        /// <param name="softwareVersion">The Software version for which the VariantVersion applies.</param>
        /// <param name="certificateId">
        /// The ID of the certificate to be used to sign a variant that to be flashed to devices
        /// that are set at the Variant Version.
        /// </param>
        /// <param name="versions">
        /// A consolidated version value for the Variant/Unit consolidation. Versions are applicable only for variant
        /// or content files and not for factory reset files.
        /// </param>
        public VariantVersion(string softwareVersion, long certificateId, IEnumerable<Version> versions)
        {
            this.softwareVersion = softwareVersion;
            this.certificateId = certificateId;

            if (versions == null)
                this.versions = Array.AsReadOnly(new Version[0]);
            else if (versions is ICollection<Version>)
            {
                var temp = new Version[((ICollection<Version>)versions).Count];
                ((ICollection<Version>)versions).CopyTo(temp, 0);
                this.versions = Array.AsReadOnly(temp);
            }
            else
                this.versions = new List<Version>(versions).AsReadOnly();
        }

        internal VariantVersion(NE.VariantVersion variantVersion)
        {
            this.softwareVersion = variantVersion.swVersion;
            this.certificateId = variantVersion.certificateID;
            this.versions = Array.AsReadOnly(Array.ConvertAll(variantVersion.versions, VersionConverter));
        }

        /// <summary>
        /// The Software version for which the VariantVersion applies.
        /// </summary>
        public string SoftwareVersion
        {
            get { return softwareVersion; }
        }

        /// <summary>
        /// The ID of the certificate to be used to sign a variant that to be flashed to devices
        /// that are set at the Variant Version.
        /// </summary>
        public long CertificateId
        {
            get { return certificateId; }
        }
        
        /// <summary>
        /// A consolidated version value for the Variant/Unit consolidation. Versions are applicable only
        /// for variant or content files and not for factory reset files.
        /// </summary>
        public ReadOnlyCollection<Version> Versions
        {
            get { return versions; }
        }
    }
}
