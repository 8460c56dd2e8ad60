/*
 * Runs the view side of a sign-in dialog that MEF exports as ISignInView. The importing
 * constructor builds the controls, then makes a SignInModel from the injected preferences, proxy
 * and application info and hands it with this form to a SignInPresenter. Control events are
 * forwarded to the presenter, which calls back through the ISignInView members to fill the server
 * list, set fields, toggle controls, show errors and close the dialog. Each member that touches a
 * control first checks InvokeRequired and re-invokes itself on the UI thread, so the presenter may
 * call from background work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using System.Drawing;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.PlugIns.SignIn.Properties;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.SignIn
{
    [Export(typeof(ISignInView))]
    public sealed partial class SignInView : CareSuiteForm, ISignInView
    {
        /// <summary>
        /// Set only by Initialize; every event handler below dereferences it, so Initialize must
        /// run before the form loads or any control event fires.
        /// </summary>
        private SignInPresenter presenter;
        /// <summary>
        /// Only stored by SetFiReManagerConfiguration and read back through the property; nothing
        /// in this class interprets it.
        /// </summary>
        private FiReManagerConfiguration fiReManagerConfiguration;

        /// <summary>
        /// Chains to the parameterless constructor first so the controls exist before Initialize
        /// creates a presenter that may call back into them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ImportingConstructor]
        public SignInView(IPreferences preferences, ISelectedProxy selectedProxy, IApplicationInfo applicationInfo)
            : this()
        {
            Initialize(preferences, selectedProxy, applicationInfo);
        }

        /// <summary>
        /// Builds the controls only; a caller using this constructor must call Initialize
        /// afterwards.
        /// </summary>
        public SignInView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since that is where the check box is created.
            rememberSettingsCheckBox.Adapter = CareSuiteCheckBoxAdapter.Instance;
            this.Shown += HandleSignInViewShown;
        }

        public FiReManagerConfiguration FiReManagerConfiguration
        {
            get { return this.fiReManagerConfiguration; }
        }

        /// <summary>
        /// Creates a fresh model and presenter on every call; a second call replaces the presenter,
        /// and the handlers reach only the newest one.
        /// </summary>
        public void Initialize(IPreferences preferences, ISelectedProxy selectedProxy, IApplicationInfo applicationInfo)
        {
            ISignInModel model = new SignInModel(
                preferences,
                selectedProxy,
                applicationInfo);

            presenter = new SignInPresenter(this, model);
        }

        public void SetIcon(Icon icon)
        {
            Icon = icon;
        }

        #region ISignInView Members

        /// <summary>
        /// A synchronous Invoke runs this same method on the control's thread, and the return stops
        /// the body from also running on the calling thread.
        /// </summary>
        void ISignInView.SetServerConfigurationListItems(IEnumerable<ServerConfigurationListItem> listItems)
        {
            if (serverConfigurationComboBox.InvokeRequired)
            {
                serverConfigurationComboBox.Invoke(
                    new Action<IEnumerable<ServerConfigurationListItem>>(
                        ((ISignInView)this).SetServerConfigurationListItems),
                    new object[] { listItems });
                return;
            }

            // Clearing first makes a repeated call replace the list instead of appending; an empty
            // sequence leaves the combo box empty.
            serverConfigurationComboBox.Items.Clear();

            foreach (ServerConfigurationListItem item in listItems)
            {
                serverConfigurationComboBox.Items.Add(item);
            }
        }

        void ISignInView.SelectServerConfigurationListItem(ServerConfigurationListItem listItem)
        {
            if (serverConfigurationComboBox.InvokeRequired)
            {
                serverConfigurationComboBox.Invoke(
                    new Action<ServerConfigurationListItem>(
                        ((ISignInView)this).SelectServerConfigurationListItem),
                    new object[] { listItem });
                return;
            }

            // When the selection actually changes, SelectedIndexChanged fires and the presenter's
            // OnSelectedServerConfigurationListItemChanged runs.
            serverConfigurationComboBox.SelectedItem = listItem;
        }

        void ISignInView.SetSignInButtonEnabled(bool isEnabled)
        {
            if (signInButton.InvokeRequired)
            {
                signInButton.Invoke(
                    new Action<bool>(
                        ((ISignInView)this).SetSignInButtonEnabled),
                    new object[] { isEnabled });
                return;
            }

            signInButton.Enabled = isEnabled;
        }

        void ISignInView.SetUserCredentialPanelEnabled(bool isEnabled)
        {
            if (userCredentialPanel.InvokeRequired)
            {
                userCredentialPanel.Invoke(
                    new Action<bool>(
                        ((ISignInView)this).SetUserCredentialPanelEnabled),
                    new object[] { isEnabled });
                return;
            }

            userCredentialPanel.Enabled = isEnabled;
        }

        /// <summary>
        /// Tests the sign-in button's thread but reads the combo box; both belong to this form and
        /// share its thread.
        /// </summary>
        ServerConfigurationListItem ISignInView.GetSelectedServerConfigurationListItem()
        {
            if (signInButton.InvokeRequired)
            {
                // Invoke returns the Func's result as object, so it is cast back.
                return (ServerConfigurationListItem)signInButton.Invoke(
                    new Func<ServerConfigurationListItem>(
                        ((ISignInView)this).GetSelectedServerConfigurationListItem));
            }

            // Null when no item is selected.
            return (ServerConfigurationListItem)serverConfigurationComboBox.SelectedItem;
        }

        string ISignInView.GetUserNameInputControlText()
        {
            if (userNameTextBox.InvokeRequired)
            {
                return (string)userNameTextBox.Invoke(
                    new Func<string>(
                        ((ISignInView)this).GetUserNameInputControlText));
            }

            return userNameTextBox.Text;
        }

        void ISignInView.SetUserNameInputControlText(string userName)
        {
            if (userNameTextBox.InvokeRequired)
            {
                userNameTextBox.Invoke(
                    new Action<string>(
                        ((ISignInView)this).SetUserNameInputControlText),
                    new object[] { userName });
                return;
            }

            // Setting Text raises TextChanged, so the presenter is notified of its own update just
            // as it is of typing.
            userNameTextBox.Text = userName;
        }

        public void SetRememberMySettingsCheckBoxCheckState(bool isChecked)
        {
            if (rememberSettingsCheckBox.InvokeRequired)
            {
                rememberSettingsCheckBox.Invoke(
                    new Action<bool>(
                        SetRememberMySettingsCheckBoxCheckState),
                    new object[] { isChecked });
                return;
            }

            // CheckedChanged fires only when the value differs, passing the new state on to the
            // presenter.
            rememberSettingsCheckBox.Checked = isChecked;
        }

        string ISignInView.GetPasswordInputControlText()
        {
            if (passwordTextBox.InvokeRequired)
            {
                return (string)passwordTextBox.Invoke(
                    new Func<string>(
                        ((ISignInView)this).GetPasswordInputControlText));
            }

            return passwordTextBox.Text;

        }

        /// <summary>
        /// Tests the user name box's thread but writes the password box; both live on the form's
        /// thread.
        /// </summary>
        public void SetPasswordInputControlText(string password)
        {
            if (userNameTextBox.InvokeRequired)
            {
                userNameTextBox.Invoke(
                    new Action<string>(
                        SetPasswordInputControlText),
                    new object[] { password });
                return;
            }

            passwordTextBox.Text = password;
        }

        void ISignInView.Close(DialogResult dialogResult)
        {
            if (InvokeRequired)
            {
                Invoke(
                    new Action<DialogResult>(
                        ((ISignInView)this).Close),
                    new object[] { dialogResult });
                return;
            }

            // On a modal form, setting DialogResult closes it and ShowDialog returns this value;
            // Work offline instead closes with Cancel through its button's DialogResult.
            DialogResult = dialogResult;
        }

        void ISignInView.SetErrorMessageLabelText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(
                    new Action<string>(
                        ((ISignInView)this).SetErrorMessageLabelText),
                    new object[] { text });
                return;
            }
            
            // The panel starts hidden; nothing in this class hides it again, so the message stays
            // until the next call replaces it.
            errorMessagePanel.Visible = true;
            errorMessageLabel.Text = text;
        }

        public void SetFiReManagerConfiguration(FiReManagerConfiguration configuration)
        {
            fiReManagerConfiguration = configuration;
        }

        public void DisableProgressIndicator()
        {
            if (progressIndicatorPictureBox.InvokeRequired)
            {
                // Marshals through the form rather than the picture box; both share the same
                // thread.
                Invoke(new Action(DisableProgressIndicator));
                return;
            }

            progressIndicatorPictureBox.Visible = false;
        }

        public void EnableProgressIndicator()
        {
            if (progressIndicatorPictureBox.InvokeRequired)
            {
                Invoke(new Action(EnableProgressIndicator));
                return;
            }

            progressIndicatorPictureBox.Visible = true;
        }

        public void DisableSignInButton()
        {
            if (signInButton.InvokeRequired)
            {
                // This pair and SetSignInButtonEnabled all drive the same Enabled flag, so the
                // last call wins.
                Invoke(new Action(DisableSignInButton));
                return;
            }

            signInButton.Enabled = false;
        }

        public void EnableSignInButton()
        {
            if (signInButton.InvokeRequired)
            {
                Invoke(new Action(EnableSignInButton));
                return;
            }

            signInButton.Enabled = true;
        }

        #endregion

        #region EventHandlers

        private void HandleSignInViewLoad(object sender, EventArgs e)
        {
            // Load runs before the first display, so whatever the presenter fills in here is in
            // place when the user first sees the dialog.
            presenter.OnViewLoaded();
        }

        private void HandleUserCredentialInputControlValueChanged(object sender, EventArgs e)
        {
            // Both text boxes share this handler, so a change to either field, typed or set in
            // code, reaches the presenter.
            presenter.OnUserCredentialInputControlValueChanged();
        }

        private void HandleServerConfigurationComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            presenter.OnSelectedServerConfigurationListItemChanged();
        }

        private void HandleSignInButtonClick(object sender, EventArgs e)
        {
            // The button is also the form's AcceptButton, so pressing Enter reaches here too.
            presenter.OnSignInButtonClicked();
        }

        private void HandleRememberSettingsCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Passes the current state, so the presenter need not read the control.
            presenter.HandleRememberSettingsCheckBoxCheckedChanged(rememberSettingsCheckBox.Checked);
        }
        private void HandleSignInViewShown(object sender, EventArgs e)
        {
            // Shown comes after Load, so focus set here is not overridden by the presenter's
            // Load-time setup of the fields.
            signInButton.Focus();
        } 

        #endregion
    }
}
