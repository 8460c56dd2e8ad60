using System;

namespace Nokia.CareSuite.Preferences
{
    /// <summary>
    /// Facilitates strongly-typed access to program preferences.
    /// </summary>
    public interface IPreferences
    {
        /// <summary>
        /// Event emitted when a preference has changed.
        /// </summary>
        event EventHandler<PreferenceChangedEventArgs> PreferenceChanged;

        /// <summary>
        /// Gets or sets read error policy.
        /// </summary>
        ReadErrorPolicy ReadErrorPolicy { get; set; }

        /// <summary>
        /// Gets or sets write error  policy.
        /// </summary>
        WriteErrorPolicy WriteErrorPolicy { get; set; }

        /// <summary>
        /// Creates a PreferencesAccessor for the 
        /// application-local preferences file.
        /// </summary>
        IPreferencesAccessor GetApplicationPreferenceAccessor();

        /// <summary>
        /// Creates a PreferencesAccessor for an application object.
        /// </summary>
        IPreferencesAccessor GetPreferenceAccessor(Type type);

        /// <summary>
        /// Creates a PreferencesAccessor for a specified XML preferences file.
        /// </summary>
        IPreferencesAccessor GetSharedPreferencesAccessor(string preferencesPath);
    }
}
