namespace Nokia.FiRe.Repository
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	using Nokia.FiRe.Repository.ServiceModel;

	/// <summary>
	/// Variant package version.
	/// </summary>
	public sealed class VariantPackageVersion
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="VariantPackageVersion"/> class.
		/// </summary>
		/// <param name="softwareVersion">
		/// Software version.
		/// </param>
		/// <param name="certificateId">
		/// Certificate id.
		/// </param>
		/// <param name="variantVersion">
		/// Variant version.
		/// </param>
		/// <param name="versions">
		/// Versions.
		/// </param>
		public VariantPackageVersion(string softwareVersion, long certificateId, string variantVersion, IEnumerable<Version> versions)
		{
			this.softwareVersion = softwareVersion;
			this.certificateId = certificateId;
			this.variantVersion = variantVersion;

			if (versions == null)
			{
				this.versions = Array.AsReadOnly(new Version[] { });
			}
			else
			{
				ICollection<Version> collection = versions as ICollection<Version>;
				if (collection != null)
				{
					Version[] versionsCopy = new Version[collection.Count];
					collection.CopyTo(versionsCopy, 0);
					this.versions = Array.AsReadOnly(versionsCopy);
				}
				else
				{
					this.versions = new List<Version>(versions).AsReadOnly();
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VariantPackageVersion"/> class from a web service object.
		/// </summary>
		/// <param name="variantPackageVersion">
		/// Variant package version object to use for construction.
		/// </param>
		internal VariantPackageVersion(ServiceModel.VariantPackageVersion variantPackageVersion)
		{
			this.softwareVersion = variantPackageVersion.swVersion;
			this.certificateId = variantPackageVersion.certificateID;
			this.variantVersion = variantPackageVersion.variantVersion;
			this.versions = Array.AsReadOnly(Array.ConvertAll(variantPackageVersion.versions, elem => new Version(elem)));
		}

		/// <summary>
		/// Gets software version.
		/// </summary>
		public string SoftwareVersion
		{
			get
			{
				return this.softwareVersion;
			}
		}

		/// <summary>
		/// Gets certificate id.
		/// </summary>
		public long CertificateId 
		{ 
			get
			{
				return this.certificateId;
			} 
		}

		/// <summary>
		/// Gets variant version.
		/// </summary>
		public string VariantVersion
		{
			get
			{
				return this.variantVersion;
			} 
		}

		/// <summary>
		/// Gets the list of versions.
		/// </summary>
		public ReadOnlyCollection<Version> Versions
		{
			get
			{
				return this.versions;
			} 
		}
		
		/// <summary>
		/// Software version.
		/// </summary>
		private readonly string softwareVersion;

		/// <summary>
		/// Certificate ID.
		/// </summary>
		private readonly long certificateId;

		/// <summary>
		/// The variant version.
		/// </summary>
		private readonly string variantVersion;

		/// <summary>
		/// Content list for the variant.
		/// </summary>
		private readonly ReadOnlyCollection<Version> versions;
	}
}
