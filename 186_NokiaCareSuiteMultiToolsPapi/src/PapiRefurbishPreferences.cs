using System;
using Nokia.CareSuite.MultiTools.Papi.Properties;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.MultiTools.Papi
{
    /// <summary>
    /// Covers the preference (a.k.a Options) specialization for Papi.
    /// </summary>
    internal class PapiRefurbishPreferences : IPapiRefurbishPreferences
    {
        private readonly IPreferencesAccessor applicationPreferencesAccessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiRefurbishPreferences"/> class.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        public PapiRefurbishPreferences(IPreferences preferences)
        {
            if (preferences == null)
            {
                throw new ArgumentNullException("preferences");
            }
            applicationPreferencesAccessor = preferences.GetApplicationPreferenceAccessor();
        }

        /// <summary>
        /// Indicates whether live logging is enabled or not.
        /// </summary>
        public bool LogEnabled
        {
            get { return applicationPreferencesAccessor.Read<bool>("EnableRefurbishLog"); }
        }

        /// <summary>
        /// Gets the path to refurbish log folder.
        /// </summary>
        /// <value>The log path.</value>
        public string LogPath
        {
            get
            {
                return applicationPreferencesAccessor.Read<string>("DiagnosticLogPath").Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            }
        }

        /// <summary>
        /// Gets the carrier specific log path.
        /// </summary>
        /// <value>The carrier specific log path.</value>
        public string AttLogPath
        {
            get
            {
                return applicationPreferencesAccessor.Read<string>("AttRefurbishLogPath").Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            }
        }

        /// <summary>
        /// Gets the log format.
        /// </summary>
        /// <value>The log format.</value>
        public string LogFormat
        {
            get
            {
                return applicationPreferencesAccessor.Read<string>("RefurbishLogFormat");
            }
        }

        /// <summary>
        /// Determines whether the carrier specific log format is selected.
        /// </summary>
        /// <returns>Whether the carrier specific log format is selected or not.</returns>
        public bool IsAttLogFormatSelected()
        {
            var isSelected = string.Equals(this.LogFormat, "AT&T Xml", StringComparison.OrdinalIgnoreCase);

            return isSelected;
        }
    }
}
