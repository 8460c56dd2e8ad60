/*
 * Exposes refurbish log settings read from the application preferences. The accessor is obtained
 * once, but every property reads its value again on each access, so later preference changes are
 * seen. Both path properties expand the $(CommonApplicationData) placeholder to the common
 * application data folder.
 */
namespace Nokia.CareSuite.MultiTools.Wezen
{
    using System;
    using Nokia.CareSuite.Preferences;

    public sealed class WezenRefurbishLogPreferences : IWezenRefurbishLogPreferences
    {
        private readonly IPreferencesAccessor applicationPreferencesAccessor;

        /// <summary>
        /// Throws ArgumentNullException for null preferences; the accessor is fetched once and
        /// reused.
        /// </summary>
        public WezenRefurbishLogPreferences(IPreferences preferences)
        {
            if (preferences == null)
            {
                throw new ArgumentNullException("preferences");
            }

            this.applicationPreferencesAccessor = preferences.GetApplicationPreferenceAccessor();
        }

        /// <summary>
        /// For example, "$(CommonApplicationData)\Logs" becomes that logs folder inside the
        /// machine's common application data folder.
        /// </summary>
        public string AttLogPath
        {
            get
            {
                string path = this.applicationPreferencesAccessor.Read<string>("AttRefurbishLogPath");
                return path.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            }
        }

        public bool LogEnabled
        {
            get
            {
                return this.applicationPreferencesAccessor.Read<bool>("EnableRefurbishLog");
            }
        }

        public string LogPath
        {
            get
            {
                string path = this.applicationPreferencesAccessor.Read<string>("DiagnosticLogPath");
                return path.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            }
        }

        public string LogFormat
        {
            get
            {
                return this.applicationPreferencesAccessor.Read<string>("RefurbishLogFormat");
            }
        }

        /// <summary>
        /// Uses an ordinal case-insensitive comparison, so "at&amp;t xml" also counts as selected.
        /// </summary>
        public bool IsAttLogFormatSelected()
        {
            return string.Equals(this.LogFormat, "AT&T Xml", StringComparison.OrdinalIgnoreCase);
        }
    }
}
