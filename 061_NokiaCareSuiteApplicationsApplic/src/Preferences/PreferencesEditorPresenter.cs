/*
 * Connects the preferences dialog to the model: it enables Apply when the model reports a change
 * and validates every tab before saving. After a save or cancel it clears the model's
 * pending-change flag, so the next edit enables Apply again.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Preferences
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class PreferencesEditorPresenter
    {
        private readonly IPreferencesEditorModel model;
        private readonly IPreferencesEditorView view;

        public PreferencesEditorPresenter(IPreferencesEditorModel model, IPreferencesEditorView view)
        {
            this.model = model;
            this.view = view;
            this.model.PreferencesChanged += this.HandleModelPreferencesChanged;
        }

        public ReadOnlyCollection<IPreferencesEditorItem> GetPreferencesTabs()
        {
            return this.model.GetPreferencesTabs();
        }

        public void HandleOkButtonClick()
        {
            if (this.IsValid())
            {
                this.SavePreferences();
                this.view.DisableApplyButton();
            }
            else
            {
                // Setting DialogResult to None keeps the dialog open after OK when any tab is
                // invalid.
                this.view.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        public void HandleApplyButtonClick()
        {
            if (this.IsValid())
            {
                this.SavePreferences();
                this.view.DisableApplyButton();
            }
        }

        public void InitializePreferenceTabs()
        {
            // Tabs are initialized in the model's list order.
            foreach (var preferencesTab in this.model.GetPreferencesTabs())
            {
                preferencesTab.Initialize();
            }
        }

        internal void HandleCancelButtonClick()
        {
            this.view.DisableApplyButton();
            // Drops the pending-change state without saving any tab.
            this.model.CanSavePreferences = false;
        }

        private void HandleModelPreferencesChanged(object sender, EventArgs e)
        {
            this.view.EnableApplyButton();
        }

        private bool IsValid()
        {
            // Uses & rather than &&, so IsValid runs on every tab even after one fails; an empty
            // tab list counts as valid.
            return this.model.GetPreferencesTabs().Aggregate(
                true,
                (current, preferencesTab) => current & preferencesTab.IsValid());
        }

        private void SavePreferences()
        {
            foreach (var preferencesTab in this.model.GetPreferencesTabs())
            {
                preferencesTab.SavePreferences();
            }

            // Clearing the flag lets the model raise PreferencesChanged again on the next edit.
            this.model.CanSavePreferences = false;
        }
    }
}
