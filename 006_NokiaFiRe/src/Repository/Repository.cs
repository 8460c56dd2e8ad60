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
		/// Custom (NOL access) authentication method; the same as <see cref="Nol"/>.
		/// </summary>
		Custom = Nol,

		/// <summary>
		/// Single sign-on authentication method; the same as <see cref="WebSso"/>.
		/// </summary>
		Sso = WebSso,

		/// <summary>
		/// Authentication method not given; the same as <see cref="None"/>.
		/// </summary>
		Undefined = None,

		/// <summary>
		/// Certificate (NOL access) authentication method; the same as <see cref="Nol"/>.
		/// </summary>
		Certificate = Nol,

		/// <summary>
		/// Case activation (web single sign-on) authentication method; the same as <see cref="WebSso"/>.
		/// </summary>
		CaseActivation = WebSso,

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
		AllFiles,

		/// <summary>
		/// Don't return any content files; the same as <see cref="None"/>.
		/// </summary>
		DontInclude = None,

		/// <summary>
		/// Return the summary (the packing list) only; the same as <see cref="VplOnly"/>.
		/// </summary>
		Summary = VplOnly,

		/// <summary>
		/// Return all content files; the same as <see cref="AllFiles"/>.
		/// </summary>
		Full = AllFiles,

		/// <summary>
		/// Return all content files; the same as <see cref="AllFiles"/>.
		/// </summary>
		All = AllFiles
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
		AllSwVersions,

		/// <summary>
		/// Latest software version only; the same as <see cref="LatestSwVersion"/>.
		/// </summary>
		None = LatestSwVersion,

		/// <summary>
		/// Latest software version only; the same as <see cref="LatestSwVersion"/>.
		/// </summary>
		LastVersionOnly = LatestSwVersion,

		/// <summary>
		/// All software versions; the same as <see cref="AllSwVersions"/>.
		/// </summary>
		Include = AllSwVersions,

		/// <summary>
		/// All software versions; the same as <see cref="AllSwVersions"/>.
		/// </summary>
		All = AllSwVersions
	}
}
