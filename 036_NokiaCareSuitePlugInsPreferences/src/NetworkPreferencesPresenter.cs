/*
 * Connects the startup-mode combo box to its model. Initialize loads the stored mode into the
 * view, later user selections are reported as edits, and saving turns the selected text back into
 * a boolean.
 */
using Nokia.CareSuite.PlugIns.PreferencesEditor.Properties;
namespace Nokia.CareSuite.PlugIns.PreferencesEditor
{
 
    internal class NetworkPreferencesPresenter
    {
        private readonly NetworkPreferencesModel model;
        private readonly NetworkPreferencesView view;
        /// <summary>
        /// False while the combo box is being filled from storage, so a programmatic selection is
        /// not counted as a user edit.
        /// </summary>
        private bool initialised;
 
 
        public NetworkPreferencesPresenter(NetworkPreferencesModel model, NetworkPreferencesView view)
        {
            this.model = model;
            this.view = view;
        }
        internal void SavePreferences(string appStartupMode)
        {
            // Only the exact online text maps to true; any other selection, offline included,
            // saves false.
            model.SavePreferences(appStartupMode == Resources.ApplicationModeOnline);
        }

        internal void HandleAppModeComboBoxSelectedIndexChanged()
        {
            if (initialised)
            {
                view.OnPreferencesChanged();
            }
        }

        internal void Initialize()
        {
            if(initialised)
            {
                initialised = false;
            }

            string mode = 
                (model.GetStartupMode() ? Resources.ApplicationModeOnline : Resources.ApplicationModeOffline);
            view.SetModeComboBox(mode);

            initialised = true;
        }
    }
}
