/*
 * Drives the sign-in dialog. It fills the view's server list from the model and keeps the sign-in
 * button and credential panel in step with the selection and typed input. It also starts
 * asynchronous credential verification. When the model raises VerifyCredentialCompleted, a success
 * saves or deletes stored credentials, hands a FiReManagerConfiguration to the view and closes it
 * with OK; a failure shows the error.
 */
namespace Nokia.CareSuite.PlugIns.SignIn
{
    using System.Collections.Generic;
    using System.Linq;
    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.Net.SelectedProxy;
    using Nokia.FiRe.Authentication;
    using Nokia.FiRe.Repository;
    using Nokia.Api.Credentials;

    internal sealed class SignInPresenter
    {
        private readonly ISignInView view;

        private readonly ISignInModel model;

        public SignInPresenter(ISignInView view, ISignInModel model)
        {
            this.view = view;
            this.model = model;
            // Verification started by OnSignInButtonClicked reports back through this
            // subscription, which lasts for the presenter's lifetime.
            this.model.VerifyCredentialCompleted += this.HandleVerifyCredentialCompleted;
        }

        public void OnViewLoaded()
        {
            this.model.LoadServerConfigurations();
            List<ServerConfigurationListItem> serverConfigurationListItems = new List<ServerConfigurationListItem>();
            foreach (ServerConfiguration serverConfiguration in this.model.GetServerConfigurations())
            {
                ServerConfigurationListItem listItem = new ServerConfigurationListItem(serverConfiguration.Name, serverConfiguration);
                serverConfigurationListItems.Add(listItem);
            }

            this.view.SetServerConfigurationListItems(serverConfigurationListItems);

            // With an empty list there is nothing to select, so the button and panel are left
            // unrefreshed.
            if (serverConfigurationListItems.Count <= 0)
            {
                return;
            }

            // Matches by reference against the model's default configuration; if nothing matches,
            // null is passed to the view as the selection.
            var selectedItem = serverConfigurationListItems.FirstOrDefault(item => item.DataItem == this.model.GetDefaultServerConfiguration());
            this.view.SelectServerConfigurationListItem(selectedItem);
            this.RefreshSignInButton();
            this.RefreshUserCredentialPanel();
        }

        public void OnSelectedServerConfigurationListItemChanged()
        {
            this.RefreshSignInButton();
            this.RefreshUserCredentialPanel();
        }

        public void OnUserCredentialInputControlValueChanged()
        {
            this.RefreshSignInButton();
        }

        public void OnSignInButtonClicked()
        {
            ServerConfigurationListItem selectedServerConfigurationListItem = this.view.GetSelectedServerConfigurationListItem();
            ServerConfiguration serverConfiguration = selectedServerConfigurationListItem.DataItem;

            string userName = string.Empty;
            string passsword = string.Empty;
            // Configurations without authentication send an empty user name and password, even if
            // the boxes hold text.
            if (serverConfiguration.AuthenticationRequired)
            {
                userName = this.view.GetUserNameInputControlText();
                passsword = this.view.GetPasswordInputControlText();
            }

            // The button stays disabled and the progress indicator stays on until
            // HandleVerifyCredentialCompleted reverses both.
            this.view.DisableSignInButton();
            this.view.EnableProgressIndicator();
            // The remember preference is saved before verification starts, whatever its outcome.
            this.model.SaveRememberSettingPreference();

            UserCredential credential = new UserCredential(userName, passsword, serverConfiguration);
            this.model.BeginVerifyCredential(credential);
        }

        public void HandleRememberSettingsCheckBoxCheckedChanged(bool isChecked)
        {
            this.model.RememberSettings = isChecked;
        }

        internal void RefreshSignInButton()
        {
            bool enable = false;

            ServerConfigurationListItem selectedServerConfigurationListItem = this.view.GetSelectedServerConfigurationListItem();
            if (selectedServerConfigurationListItem != null)
            {
                ServerConfiguration serverConfiguration = selectedServerConfigurationListItem.DataItem;
                string userName = this.view.GetUserNameInputControlText();
                string password = this.view.GetPasswordInputControlText();
                // Example: with authentication required, user "a" and an empty password leave the
                // button disabled; a configuration without authentication enables it even with
                // both boxes empty.
                if ((!serverConfiguration.AuthenticationRequired) || (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password)))
                {
                    enable = true;
                }
            }
            this.view.SetSignInButtonEnabled(enable);
        }

        /// <summary>
        /// Enables the credential panel only for configurations that require authentication,
        /// prefilling both boxes with the credential read for that configuration's name. For other
        /// configurations, the panel is disabled but the boxes keep their current text.
        /// </summary>
        internal void RefreshUserCredentialPanel()
        {
            bool enable = false;

            ServerConfigurationListItem selectedServerConfigurationListItem = this.view.GetSelectedServerConfigurationListItem();
            if (selectedServerConfigurationListItem != null)
            {
                ServerConfiguration serverConfiguration = selectedServerConfigurationListItem.DataItem;
                if (serverConfiguration.AuthenticationRequired)
                {
                    enable = true;
                    Nokia.CareSuite.FiRe.Credential credential = this.model.ReadCredentialFromCookie(serverConfiguration.Name);
                    this.view.SetUserNameInputControlText(credential.UserName);
                    this.view.SetPasswordInputControlText(credential.Password);
                }
            }

            this.view.SetUserCredentialPanelEnabled(enable);
            // The checkbox is synced to the model's setting on every refresh, whatever the
            // selection.
            this.view.SetRememberMySettingsCheckBoxCheckState(this.model.RememberSettings);
        }

        /// <summary>
        /// Restores the button and progress indicator first, so the user can retry after a failure.
        /// </summary>
        private void HandleVerifyCredentialCompleted(object sender, VerifyCredentialCompletedEventArgs e)
        {
            this.view.DisableProgressIndicator();
            this.view.EnableSignInButton();

            if (e.VeryficationSucceded)
            {
                // Stored credentials follow the remember setting at the moment of success: they
                // are saved when it is on and deleted otherwise.
                if (this.model.RememberSettings)
                {
                    this.model.SaveCredential(e.Credential);
                }
                else
                {
                    this.model.DeleteCredentials(e.Credential);
                }

                // The channel records AuthServer as its authentication method only when the
                // configuration requires authentication; otherwise the string is empty.
                string authentication = e.Credential.ServerConfiguration.AuthenticationRequired
                                        ? AuthenticationMethod.AuthServer.ToString()
                                        : string.Empty;

                FiReAccessChannel accessChannel = new FiReAccessChannel(e.Credential.ServerConfiguration.Name, e.Credential.ServerConfiguration.AuthenticationUrl, string.Empty, e.Credential.ServerConfiguration.RepositoryUrl, e.Credential.ServerConfiguration.ServiceBreakNotificationUrl, authentication, e.Credential.ServerConfiguration.AuthenticationRequired);
                Nokia.CareSuite.FiRe.Credential credential = new Nokia.CareSuite.FiRe.Credential(e.Credential.UserName, e.Credential.Password);
                IProxy proxy = this.model.SelectedProxy;

                // The event's authentication data is cast to AuthenticationData, and the proxy is
                // the one the model currently has selected.
                FiReManagerConfiguration fiReManagerConfiguration = new FiReManagerConfiguration(accessChannel, credential, (AuthenticationData)e.AuthenticationData, proxy);
                this.view.SetFiReManagerConfiguration(fiReManagerConfiguration);

                // The configuration was set on the view before closing, so the view holds it when
                // the dialog returns OK.
                this.view.Close(System.Windows.Forms.DialogResult.OK);
            }
            else
            {
                // The dialog stays open showing the error, and the button was already re-enabled
                // above.
                this.view.SetErrorMessageLabelText(e.ErrorMessage);
            }
        }
    }
}
