/*
 * Holds the dialog's preference pages and merges their change events into one. MEF fills the list
 * from every exported page, and AddPreferencesTab can add more. CanSavePreferences records whether
 * any page changed since the last save or cancel. Only the first change after a reset raises
 * PreferencesChanged, and the presenter clears the flag after saving or cancelling.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using Nokia.CareSuite.Preferences;
 
namespace Nokia.CareSuite.PlugIns.PreferencesEditor
{
    /// <summary>
    /// Represents a model for the preferences editor.
    /// </summary>
    [Export(typeof(IPreferencesEditorModel))]
    public sealed class PreferencesEditorModel : IPreferencesEditorModel, IPartImportsSatisfiedNotification
    {
        [ImportMany]
        private List<IPreferencesEditorItem> tabPagesList = new List<IPreferencesEditorItem>();       
    
        #region PreferencesChanged
 
        public event EventHandler<EventArgs> PreferencesChanged;
 
        #endregion
 
        #region CanSavePreferences
 
        public bool CanSavePreferences { get; set; }
 
        #endregion
 
        #region AddPreferencesTab
 
        public void AddPreferencesTab(IPreferencesEditorItem preferencesControl)
        {
            preferencesControl.PreferencesChanged += this.HandlePreferencesChanged;
            this.tabPagesList.Add(preferencesControl);
        }
 
        #endregion
 
        #region GetPreferencesTabs
 
        public ReadOnlyCollection<IPreferencesEditorItem> GetPreferencesTabs()
        {
            return this.tabPagesList.AsReadOnly();
        }
 
        #endregion
 
        #region IPartImportsSatisfiedNotification Members
 
        /// <summary>
        /// Imported pages never pass through AddPreferencesTab, so their change events are
        /// subscribed here, once composition has filled the list.
        /// </summary>
        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            foreach (IPreferencesEditorItem preference in this.tabPagesList)
            {
                preference.PreferencesChanged += this.HandlePreferencesChanged;
            }
        }
 
        #endregion
 
        #region Private Methods
 
        /// <summary>
        /// Example: three edits on different pages before a save raise PreferencesChanged once, on
        /// the first edit. After the presenter resets CanSavePreferences, the next edit raises it
        /// again.
        /// </summary>
        private void HandlePreferencesChanged(object sender, EventArgs e)
        {
            if (this.CanSavePreferences)
            {
                return;
            }
 
            this.CanSavePreferences = true;
            this.OnPreferencesChanged();
        }
 
        private void OnPreferencesChanged()
        {
            EventHandler<EventArgs> handler = this.PreferencesChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
 
        #endregion
    }
}
