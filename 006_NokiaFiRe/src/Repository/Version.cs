namespace Nokia.FiRe.Repository
{
	using Nokia.FiRe.Repository.ServiceModel;

	/// <summary>
	/// Software update version.
	/// </summary>
	public sealed class Version
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Version"/> class.
		/// </summary>
		/// <param name="versionId">
		/// Version id.
		/// </param>
		/// <param name="version">
		/// Version string.
		/// </param>
		public Version(long versionId, string version)
		{
			this.versionId = versionId;
			this.version = version;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Version"/> class from a web service object.
		/// </summary>
		/// <param name="version">
		/// Variant version object to use for construction.
		/// </param>
		internal Version(ServiceModel.Version version)
		{
			this.versionId = version.versionID;
			this.version = version.version;
		}

		/// <summary>
		/// Gets version id.
		/// </summary>
		public long VersionId 
		{ 
			get
			{
				return this.versionId;
			} 
		}

		/// <summary>
		/// Gets the version string.
		/// </summary>
		public string VersionString
		{
			get
			{
				return this.version;
			} 
		}
		
		/// <summary>
		/// ID of the version.
		/// </summary>
		private readonly long versionId;

		/// <summary>
		/// Version string.
		/// </summary>
		private readonly string version;
	}
}
