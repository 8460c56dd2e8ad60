/*
 * Reads refurbish log settings from application preferences on every property access, so changes
 * show up without creating a new object. The accessor is fetched once in the constructor, which
 * rejects null preferences.
 */
namespace Nokia.CareSuite.MultiTools.Sirrah
{
	using global::Nokia.CareSuite.Preferences;
	using global::Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
	using System;

	/// <summary>
	/// Provides access to preferences
	/// </summary>
	public sealed class SirrahRefurbishLogPreferences : ISirrahRefurbishLogPreferences
	{
		private readonly IPreferencesAccessor applicationPreferencesAccessor;

		public SirrahRefurbishLogPreferences(IPreferences preferences)
		{
			if (preferences == null)
			{
				throw new ArgumentNullException("preferences");
			}

			this.applicationPreferencesAccessor = preferences.GetApplicationPreferenceAccessor();
		}

		public string AttLogPath
		{
			get
			{
				var path = applicationPreferencesAccessor.Read<string>("AttRefurbishLogPath");
				// Both path getters expand the "$(CommonApplicationData)" placeholder into the
				// machine's common application data folder.
				return path.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
			}
		}

		public bool LogEnabled
		{
			get
			{
				return applicationPreferencesAccessor.Read<bool>("EnableRefurbishLog");
			}
		}

		public string LogPath
		{
			get
			{
				var path = applicationPreferencesAccessor.Read<string>("DiagnosticLogPath");
				return path.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
			}
		}

		public string LogFormat
		{
			get
			{
				return applicationPreferencesAccessor.Read<string>("RefurbishLogFormat");
			}
		}

		public bool IsAttLogFormatSelected()
		{
			// Matches the same string that ParseFileFormat maps to AttXml, but with an ordinal
			// case-insensitive comparison; a null LogFormat returns false.
			return String.Equals(LogFormat, "AT&T Xml", StringComparison.OrdinalIgnoreCase);
		}
	}
}
