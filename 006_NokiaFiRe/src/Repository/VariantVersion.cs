namespace Nokia.FiRe.Repository
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	using Nokia.FiRe.Repository.ServiceModel;

	/// <summary>
	/// Variant package version.
	/// </summary>
	public sealed class VariantVersion
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="VariantVersion"/> class.
		/// </summary>
		/// <param name="softwareVersion">
		/// Software version.
		/// </param>
		/// <param name="certificateId">
		/// Certificate id.
		/// </param>
		/// <param name="versions">
		/// Versions.
		/// </param>
		public VariantVersion(string softwareVersion, long certificateId, IEnumerable<Version> versions)
		{
			this.softwareVersion = softwareVersion;
			this.certificateId = certificateId;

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
		/// Initializes a new instance of the <see cref="VariantVersion"/> class from a web service object.
		/// </summary>
		/// <param name="variantVersion">
		/// Variant version object to use for construction.
		/// </param>
		internal VariantVersion(ServiceModel.VariantVersion variantVersion)
		{
			this.softwareVersion = variantVersion.swVersion;
			this.certificateId = variantVersion.certificateID;
			this.versions = Array.AsReadOnly(Array.ConvertAll(variantVersion.versions, elem => new Version(elem)));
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
		/// Content list for the variant.
		/// </summary>
		private readonly ReadOnlyCollection<Version> versions;
	}
}
