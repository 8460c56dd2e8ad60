/*
 * Collects preferences tabs, both those found through MEF and those added by hand, and turns their
 * change events into one PreferencesChanged notification. CanSavePreferences is state shared with
 * the presenter. The first tab change sets it and raises the event, and it stays set until the
 * presenter clears it after a save or cancel.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Preferences
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;

    [Export(typeof(IPreferencesEditorModel))]
    public sealed class PreferencesEditorModel : IPreferencesEditorModel, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Filled by MEF composition; each imported tab is subscribed in OnImportsSatisfied,
        /// because composition does not go through AddPreferencesTab.
        /// </summary>
        [ImportMany]
        private List<IPreferencesEditorItem> tabPagesList = new List<IPreferencesEditorItem>();

        #region IPreferencesEditorModel Members

        public bool CanSavePreferences { set; get; }

        public event EventHandler<EventArgs> PreferencesChanged;

        public void AddPreferencesTab(IPreferencesEditorItem preferencesControl)
        {
            preferencesControl.PreferencesChanged += this.HandlePreferencesChanged;
            this.tabPagesList.Add(preferencesControl);
        }

        public ReadOnlyCollection<IPreferencesEditorItem> GetPreferencesTabs()
        {
            return this.tabPagesList.AsReadOnly();
        }

        #endregion

        #region IPartImportsSatisfiedNotification Members

        void System.ComponentModel.Composition.IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            foreach (var preferencesItem in this.tabPagesList)
            {
                preferencesItem.PreferencesChanged += this.HandlePreferencesChanged;
            }
        }

        #endregion

        #region Handlers

        private void HandlePreferencesChanged(object sender, EventArgs e)
        {
            // Only the first change since the last save raises the event; three edits in a row
            // give one notification.
            if (this.CanSavePreferences)
            {
                return;
            }

            this.CanSavePreferences = true;
            this.OnPreferencesChanged();
        }

        private void OnPreferencesChanged()
        {
            if (this.PreferencesChanged != null)
            {
                this.PreferencesChanged(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
