using System;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Preferences
{
    /// <summary>
    /// Specifies preference editor item interface
    /// </summary>
    public interface IPreferencesEditorItem
    {
        /// <summary>
        /// Event indicating the preferences has changed.
        /// </summary>
        event EventHandler<EventArgs> PreferencesChanged;        
        /// <summary>
        /// Gets name of the preference item.
        /// </summary>
        string ItemName { get; }
        /// <summary>
        /// Method to save preferences.
        /// </summary>
        void SavePreferences();
        /// <summary>
        /// Method to indicate that the preference has changed.
        /// </summary>
        void OnPreferencesChanged();
        /// <summary>
        /// Indicates whether preferences entered is valid.
        /// </summary>
        /// <returns>True if data is valid; otherwise; False.</returns>
        bool IsValid();
        /// <summary>
        /// Method to initialize the preferences from stored data.
        /// </summary>
        void Initialize();
    }
}
