/*
 * Implements the proxy page as a user control that the Managed Extensibility Framework exports as
 * a preferences editor item. Every user action is forwarded to the presenter, which calls back
 * into the public setters to update controls. Those setters marshal to the UI thread when needed
 * and detach the control's change handler while setting it, so values loaded from the model do not
 * report a change. Saving and validation read the selected radio button and the four text boxes at
 * the moment of the call.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.UI.Controls.WarningDialog;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor
{
    /// <summary>
    /// Component responsible to display a user control that
    /// allows the configuration of the proxy settings.
    /// </summary>
    [Export(typeof(IPreferencesEditorItem))]
    public partial class ProxyPreferencesView : UserControl, IPreferencesEditorItem
    {
        #region Constructor

        /// <summary>
        /// MEF supplies the preferences service and the page name, imported by a string contract
        /// name; the name is returned as ItemName.
        /// </summary>
        [ImportingConstructor]
        public ProxyPreferencesView(IPreferences preferences,
            [Import("Nokia.CareSuite.PlugIns.PreferencesEditor.ProxyPreferencesView.Name")] string name)
        {
            InitializeComponent();
            
            this.preferencesName = name;

            // The view creates and owns the presenter and its model, handing the model the
            // application preference accessor.
            presenter = new ProxyPreferencesPresenter(new ProxyPreferencesModel(preferences.GetApplicationPreferenceAccessor()), this);
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Raised through OnPreferencesChanged whenever the presenter reports a user edit.
        /// </summary>
        public event EventHandler<EventArgs> PreferencesChanged;

        string IPreferencesEditorItem.ItemName { get { return preferencesName; } }

        void IPreferencesEditorItem.SavePreferences()
        {
            presenter.SavePreferences(GetSelectedProxyType(), addressTextBox.Text,
                portTextBox.Text, userNameTextBox.Text, passwordTextBox.Text);
        }

        /// <summary>
        /// Copies the delegate to a local first, so a handler removed on another thread between the
        /// check and the call does not cause a null invocation.
        /// </summary>
        public void OnPreferencesChanged()
        {
            var handler = PreferencesChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The error dialog is shown from inside the presenter when the values fail, so callers
        /// only need the returned flag.
        /// </summary>
        public bool IsValid()
        {
            return presenter.IsValid(GetSelectedProxyType(), addressTextBox.Text,
                portTextBox.Text, userNameTextBox.Text, passwordTextBox.Text);
        }

        void IPreferencesEditorItem.Initialize()
        {
            presenter.Initialize();
        }

        public void SetNoneProxy()
        {
            // When called off the UI thread, the method re-invokes itself on the control's thread
            // and returns; the same pattern guards every setter below.
            if (noneProxyRadioButton.InvokeRequired)
            {
                noneProxyRadioButton.Invoke(new MethodInvoker(SetNoneProxy));
                return;
            }

            // The handler is detached so a programmatic check does not notify the host. The radio
            // buttons that become unchecked as a result still raise their handlers, but with
            // Checked false, which the presenter ignores.
            noneProxyRadioButton.CheckedChanged -= HandleNoneProxyRadioButtonCheckedChanged;
            noneProxyRadioButton.Checked = true;
            noneProxyRadioButton.CheckedChanged += HandleNoneProxyRadioButtonCheckedChanged;
        }
        
        public void SetSystemProxy()
        {
            if (systemProxyRadioButton.InvokeRequired)
            {
                systemProxyRadioButton.Invoke(new MethodInvoker(SetSystemProxy));
                return;
            }

            systemProxyRadioButton.CheckedChanged -= HandleSystemProxyRadioButtonCheckedChanged;
            systemProxyRadioButton.Checked = true;
            systemProxyRadioButton.CheckedChanged += HandleSystemProxyRadioButtonCheckedChanged;
        }

        public void SetManualProxy()
        {
            if (manualProxyRadioButton.InvokeRequired)
            {
                manualProxyRadioButton.Invoke(new MethodInvoker(SetManualProxy));
                return;
            }

            manualProxyRadioButton.CheckedChanged -= HandleManualProxyRadioButtonCheckedChanged;
            manualProxyRadioButton.Checked = true;
            manualProxyRadioButton.CheckedChanged += HandleManualProxyRadioButtonCheckedChanged;
        }

        /// <summary>
        /// Disabling the panel disables the address, port, user name and password boxes it
        /// contains, while keeping their text.
        /// </summary>
        public void DisableManualProxySettingsPanel()
        {
            if (manualProxySettingsPanel.InvokeRequired)
            {
                manualProxySettingsPanel.Invoke(new MethodInvoker(DisableManualProxySettingsPanel));
                return;
            }

            manualProxySettingsPanel.Enabled = false;
        }

        public void EnableManualProxySettingsPanel()
        {
            if (manualProxySettingsPanel.InvokeRequired)
            {
                manualProxySettingsPanel.Invoke(new MethodInvoker(EnableManualProxySettingsPanel));
                return;
            }

            manualProxySettingsPanel.Enabled = true;
        }

        /// <summary>
        /// The lambda captures address so the marshalled call receives the same value.
        /// </summary>
        public void SetManualProxyAddress(string address)
        {
            if (addressTextBox.InvokeRequired)
            {
                addressTextBox.Invoke(new MethodInvoker(() => SetManualProxyAddress(address)));
                return;
            }

            // As with the radio buttons, detaching TextChanged keeps a loaded value from being
            // reported as a user edit.
            addressTextBox.TextChanged -= HandleAddressTextBoxTextChanged;
            addressTextBox.Text = address;
            addressTextBox.TextChanged += HandleAddressTextBoxTextChanged;
        }

        public void SetManualProxyPort(string port)
        {
            if (portTextBox.InvokeRequired)
            {
                portTextBox.Invoke(new MethodInvoker(() => SetManualProxyPort(port)));
                return;
            }

            portTextBox.TextChanged -= HandlePortTextBoxTextChanged;
            portTextBox.Text = port;
            portTextBox.TextChanged += HandlePortTextBoxTextChanged;
        }

        public void SetManualProxyUserName(string userName)
        {
            if (userNameTextBox.InvokeRequired)
            {
                userNameTextBox.Invoke(new MethodInvoker(() => SetManualProxyUserName(userName)));
                return; 
            }

            userNameTextBox.TextChanged -= HandleUserNameTextBoxTextChanged;
            userNameTextBox.Text = userName;
            userNameTextBox.TextChanged += HandleUserNameTextBoxTextChanged;
        }

        public void SetManualProxyPassword(string password)
        {
            if (passwordTextBox.InvokeRequired)
            {
                passwordTextBox.Invoke(new MethodInvoker(() => SetManualProxyPassword(password)));
                return;
            }

            passwordTextBox.TextChanged -= HandlePasswordTextBoxTextChanged;
            passwordTextBox.Text = password;
            passwordTextBox.TextChanged += HandlePasswordTextBoxTextChanged;
        }

        /// <summary>
        /// The warning dialog is modal, so IsValid does not return until the user closes it.
        /// </summary>
        public void ShowErrorMessage(string errorMessage)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ShowErrorMessage(errorMessage)));
                return;
            }

            using (var dialog = new WarningDialog(errorMessage, MessageBoxButtons.OK))
            {
                dialog.ShowDialog();
            }
        }

        #endregion Public Methods

        #region Not Public Members

        #region Event Handlers

        /// <summary>
        /// Each handler passes only the sender's checked state, or just the fact of an edit, and
        /// leaves the decision to the presenter.
        /// </summary>
        private void HandleNoneProxyRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            presenter.HandleNoneProxyRadioButtonCheckedChanged(noneProxyRadioButton.Checked);
        }

        private void HandleSystemProxyRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            presenter.HandleSystemProxyRadioButtonCheckedChanged(systemProxyRadioButton.Checked);
        }

        private void HandleManualProxyRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            presenter.HandleManualProxyRadioButtonCheckedChanged(manualProxyRadioButton.Checked);
        }

        private void HandleAddressTextBoxTextChanged(object sender, EventArgs e)
        {
            presenter.HandleManualProxySettingChanged();
        }

        private void HandlePortTextBoxTextChanged(object sender, EventArgs e)
        {
            presenter.HandleManualProxySettingChanged();
        }

        private void HandleUserNameTextBoxTextChanged(object sender, EventArgs e)
        {
            presenter.HandleManualProxySettingChanged();
        }

        private void HandlePasswordTextBoxTextChanged(object sender, EventArgs e)
        {
            presenter.HandleManualProxySettingChanged();
        }

        #endregion Event Handlers

        /// <summary>
        /// The radio buttons share the group box, so at most one is checked; if none is, None is
        /// returned.
        /// </summary>
        private ProxyType GetSelectedProxyType()
        {
            var selectedProxyType = ProxyType.None;
            if (noneProxyRadioButton.Checked)
            {
                selectedProxyType = ProxyType.None;
            }
            else if (systemProxyRadioButton.Checked)
            {
                selectedProxyType = ProxyType.System;
            }
            else if (manualProxyRadioButton.Checked)
            {
                selectedProxyType = ProxyType.Manual;
            }

            return selectedProxyType;
        }

        /// <summary>
        /// Swallows the space key so it never reaches the address box; spaces that arrive by
        /// pasting are still caught by the presenter's check.
        /// </summary>
        private void HandleAddressTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (int)Keys.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Both are set once in the constructor; the presenter holds the model and a reference back
        /// to this view.
        /// </summary>
        private readonly ProxyPreferencesPresenter presenter;
        private readonly string preferencesName;

        #endregion Not Public Members
    }
}
