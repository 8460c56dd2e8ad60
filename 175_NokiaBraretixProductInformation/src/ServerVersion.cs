/*
 * Carries a server's version text, its release date and a comment on that version.
 */
using System;

namespace Nokia.Braretix.Product.Information
{
	public struct ServerVersion
	{
		public string version;
		public DateTime releaseDate;
		public string versionComment;
	}
}
