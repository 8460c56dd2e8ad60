/*
 * Supplies the startup-mode page to the preferences dialog as an exported item. The constructor
 * fills the combo box with the online and offline texts and builds its presenter and model over
 * the application preference accessor. The dialog calls Initialize to load the stored mode and
 * SavePreferences to store the selection. It also listens to PreferencesChanged, which the
 * presenter raises when the user changes the selection.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.PreferencesEditor.Properties;
using System.ComponentModel.Composition;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor
{
    [Export(typeof(IPreferencesEditorItem))]
    public partial class NetworkPreferencesView : UserControl, IPreferencesEditorItem
    {
        private readonly NetworkPreferencesPresenter presenter;
        private readonly string preferencesName;
 
        [ImportingConstructor]
        public NetworkPreferencesView(IPreferences preferences, 
            [Import("Nokia.CareSuite.PlugIns.PreferencesEditor.NetworkPreferencesView.Name")] string name)
        {
            this.InitializeComponent();
            // The items must be exactly these resource strings, because SetModeComboBox selects by
            // string and the presenter compares the saved text with the online string.
            appModeComboBox.Items.Add(Resources.ApplicationModeOnline);
            appModeComboBox.Items.Add(Resources.ApplicationModeOffline);
            this.preferencesName = name;
            this.presenter = new NetworkPreferencesPresenter(
                new NetworkPreferencesModel(preferences.GetApplicationPreferenceAccessor()), this);
        }
 
        public event EventHandler<EventArgs> PreferencesChanged;
 
        string IPreferencesEditorItem.ItemName
        {
            get { return this.preferencesName; }
        }
 
        public void OnPreferencesChanged()
        {
            EventHandler<EventArgs> handler = this.PreferencesChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
 
        public bool IsValid()
        {
            return true;
        }
 
        void IPreferencesEditorItem.Initialize()
        {
            presenter.Initialize();
        }
 
        public void SavePreferences()
        {
            // Passes the selected item's text, and the presenter decides online or offline from
            // it.
            presenter.SavePreferences(appModeComboBox.SelectedItem.ToString());
        }

        /// <summary>
        /// Switches to the UI thread when called from another thread, then selects the matching
        /// item. Setting SelectedItem raises SelectedIndexChanged, which the presenter ignores
        /// while it is initialising.
        /// </summary>
        internal void SetModeComboBox(string applicationMode)
        {
            if (appModeComboBox.InvokeRequired)
            {
                appModeComboBox.Invoke(new MethodInvoker(() =>
                {
                    SetModeComboBox(applicationMode);
                }));
                return;
            }
            appModeComboBox.SelectedItem = applicationMode;
        }

        internal void Initialize(string mode)
        {
            if(appModeComboBox.InvokeRequired)
            {
                appModeComboBox.Invoke(new MethodInvoker(()=>
                    {
                        this.Initialize(mode);
                    }
                    ));                
                return;
            }
            // Detaching the handler around the assignment keeps this programmatic selection from
            // reaching the presenter as a user edit.
            appModeComboBox.SelectedIndexChanged -=
                new EventHandler(HandleAppModeComboBoxSelectedIndexChanged);
            appModeComboBox.SelectedItem = mode;
            appModeComboBox.SelectedIndexChanged +=
                new EventHandler(HandleAppModeComboBoxSelectedIndexChanged);
        }       

        private void HandleAppModeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            presenter.HandleAppModeComboBoxSelectedIndexChanged();
        }
       
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
 
    }
}
