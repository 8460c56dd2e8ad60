/*
 * Describes the dialog model that collects the editor pages and tracks whether saving is currently
 * allowed.
 */
using System;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor
{
    public interface IPreferencesEditorModel
    {
        event EventHandler<EventArgs> PreferencesChanged;

        void AddPreferencesTab(IPreferencesEditorItem preferencesControl);

        ReadOnlyCollection<IPreferencesEditorItem> GetPreferencesTabs();

        bool CanSavePreferences { get; set; }
    }
}
