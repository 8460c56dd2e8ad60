namespace Nokia.FiRe.Repository
{
	using Nokia.FiRe.Repository.ServiceModel;

	/// <summary>
	/// Authentication method.
	/// </summary>
	public enum AuthenticationMethod
	{
		/// <summary>
		/// No authentication method.
		/// </summary>
		None = 0,

		/// <summary>
		/// Web single sign-on authentication method.
		/// </summary>
		WebSso = 1,

		/// <summary>
		/// NOL authentication method.
		/// </summary>
		Nol = 2,

		/// <summary>
		/// Sign-in at the authentication server.
		/// </summary>
		AuthServer = 3,

		/// <summary>
		/// Single sign-on at the authentication server.
		/// </summary>
		SingleSignOn = 4
	}

	/// <summary>
	/// Specifies the set of file types to be returned when querying for variant updates.
	/// </summary>
	public enum FileListInclusion
	{
		/// <summary>
		/// Don't return any content files.
		/// </summary>
		None,

		/// <summary>
		/// Return binary content files only.
		/// </summary>
		VplOnly,

		/// <summary>
		/// Return all content files.
		/// </summary>
		AllFiles
	}

	/// <summary>
	/// Specifies the software versions to query.
	/// </summary>
	public enum SwVersionInclusion
	{
		/// <summary>
		/// Return only information for the latest software version.
		/// </summary>
		LatestSwVersion,

		/// <summary>
		/// Return information for all software versions.
		/// </summary>
		AllSwVersions
	}
}
