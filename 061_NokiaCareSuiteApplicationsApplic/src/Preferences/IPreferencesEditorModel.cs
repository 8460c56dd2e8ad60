using System;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Preferences
{
    /// <summary>
    /// Specifies preferences editor.
    /// </summary>
    public interface IPreferencesEditorModel
    {
        /// <summary>
        /// Event indicating the preferences has changed.
        /// </summary>
        event EventHandler<EventArgs> PreferencesChanged;
        /// <summary>
        /// Indicates whether preferences has been changed.
        /// </summary>
        bool CanSavePreferences { get; set; }
        /// <summary>
        /// Method to add a preference tab.
        /// </summary>
        /// <param name="preferencesControl">Preference control to be added.</param>
        void AddPreferencesTab(IPreferencesEditorItem preferencesControl);
        /// <summary>
        /// Method to get the preference tab.
        /// </summary>
        ReadOnlyCollection<IPreferencesEditorItem> GetPreferencesTabs();
    }
}
