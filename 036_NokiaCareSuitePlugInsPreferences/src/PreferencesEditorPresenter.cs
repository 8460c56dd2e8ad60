/*
 * Drives the dialog's buttons over the model's pages. The model's change event enables Apply. OK
 * and Apply validate every page, save them all and disable Apply. Cancel disables Apply and clears
 * the model's change flag without saving. The form's Load handler calls InitializePreferenceTabs
 * so each page loads its stored values.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor
{
    /// <summary>
    /// Represents a presenter for the preferences editor.
    /// </summary>
    public class PreferencesEditorPresenter
    {
        private readonly IPreferencesEditorModel model;
        private readonly IPreferencesEditorView view;
 
        #region Construction
 
        public PreferencesEditorPresenter(IPreferencesEditorModel model, IPreferencesEditorView view)
        {
            this.model = model;
            this.view = view;
            this.model.PreferencesChanged += this.HandleModelPreferencesChanged;
        }
 
        #endregion
 
        #region GetPreferencesTabs
 
        public ReadOnlyCollection<IPreferencesEditorItem> GetPreferencesTabs()
        {
            return this.model.GetPreferencesTabs();
        }
 
        #endregion
 
        #region HandleOkButtonClick
 
        public void HandleOkButtonClick()
        {
            if (this.IsValid())
            {
                SavePreferences();
                this.view.DisableApplyButton();
            }
            else
            {
                // When a page is invalid, clearing DialogResult keeps the form open even though
                // the OK button carries DialogResult.OK.
                this.view.DialogResult = DialogResult.None;
            }
        }
 
        #endregion
 
        #region HandleApplyButtonClick
 
        public void HandleApplyButtonClick()
        {
            if (this.IsValid())
            {
                SavePreferences();
                this.view.DisableApplyButton();
            }
        }
 
        #endregion
 
        #region InitializePreferenceTabs
 
        public void InitializePreferenceTabs()
        {
            foreach (IPreferencesEditorItem tabPage in this.model.GetPreferencesTabs())
            {
                tabPage.Initialize();
            }
        }
 
        #endregion


        /// <summary>
        /// Nothing is written to storage here; resetting the flag lets the next edit enable Apply
        /// again.
        /// </summary>
        internal void HandleCancelButtonClick()
        {
            view.DisableApplyButton();
            model.CanSavePreferences = false;
        }

        #region Private Methods
 
        private void HandleModelPreferencesChanged(object sender, EventArgs e)
        {
            this.view.EnableApplyButton();
        }
 
        private bool IsValid()
        {
            bool isValid = true;
            foreach (IPreferencesEditorItem preferencesTabPage in this.model.GetPreferencesTabs())
            {
                // The &= operator still calls IsValid on every page after one fails; for pages
                // returning true, false, true the result is false.
                isValid &= preferencesTabPage.IsValid();
            }
 
            return isValid;
        }
 
        private void SavePreferences()
        {
            foreach (IPreferencesEditorItem preferencesTabPage in this.model.GetPreferencesTabs())
            {
                preferencesTabPage.SavePreferences();
            }
 
            // Resetting after every page has saved lets the next edit raise the model's change
            // event and enable Apply again.
            this.model.CanSavePreferences = false;
        }
       
        #endregion
    }
}
