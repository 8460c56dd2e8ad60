#region Using Directives

using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows.Forms;
using Nokia.Api.Credentials;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.PlugIns.SignIn;
using Nokia.CareSuite.Preferences;
using Nokia.FiRe.Authentication;
using Nokia.FiRe.Repository;
using Nokia.FiRe.Repository.Exceptions;

#endregion

namespace Nokia.CareSuite.PlugIns.SignInWorkflow
{
    [Export("Workflow")]
    public sealed class SignInWorkflow
    {
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly IFiReManager fiReManager;
        private readonly ISelectedProxy selectedProxy;
        private readonly SignInDialogDisplayCallback showSignInDialog;
        private readonly ICredentialStoreReader credentialStoreReader;
        private readonly string applicationUniqueId;

        [ThreadStatic] private static bool updatingStateInternally;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignInWorkflow"/> class that shows the sign-in dialog
        /// when the application goes online.
        /// </summary>
        /// <param name="applicationNetworkMode">Application's network mode</param>
        /// <param name="fiReManager">Manager for the FiRe repository</param>
        /// <param name="preferences">Reference to preferences</param>
        /// <param name="selectedProxy">The Proxy</param>
        /// <param name="applicationInfo">Host application metadata</param>
        /// <param name="applicationUniqueId">Application executable name. This will be used for credential store access.</param>
        /// <param name="dialogIcon">The sign in form Icon.</param>
        public SignInWorkflow(
            IApplicationNetworkMode applicationNetworkMode,
            IFiReManager fiReManager,
            IPreferences preferences,
            ISelectedProxy selectedProxy,
            IApplicationInfo applicationInfo,
            string applicationUniqueId,
            Icon dialogIcon)
            : this(applicationNetworkMode, fiReManager, selectedProxy, null, applicationUniqueId)
        {
            this.showSignInDialog = delegate(out FiReManagerConfiguration configuration)
            {
                return this.ShowSignInDialog(preferences, selectedProxy, applicationInfo, dialogIcon, out configuration);
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignInWorkflow"/> class
        /// </summary>
        /// <param name="applicationNetworkMode">Application's network mode</param>
        /// <param name="fiReManager">Manager for the FiRe repository</param>
        /// <param name="selectedProxy">The Proxy</param>
        /// <param name="showSignInDialogDisplayCallback">Callback to ShowSignInDialog</param>
        /// <param name="applicationUniqueId">Application executable name. This will be used for credential store access.</param>
        internal SignInWorkflow(
            IApplicationNetworkMode applicationNetworkMode,
            IFiReManager fiReManager,
            ISelectedProxy selectedProxy,
            SignInDialogDisplayCallback showSignInDialogDisplayCallback,
            string applicationUniqueId)
        {
            if (applicationNetworkMode == null)
            {
                throw new ArgumentNullException("applicationNetworkMode");
            }

            if (fiReManager == null)
            {
                throw new ArgumentNullException("fiReManager");
            }

            if (selectedProxy == null)
            {
                throw new ArgumentNullException("selectedProxy");
            }

            if (applicationUniqueId == null)
            {
                throw new ArgumentNullException("applicationUniqueId");
            }

            this.applicationNetworkMode = applicationNetworkMode;
            this.fiReManager = fiReManager;
            this.selectedProxy = selectedProxy;
            this.showSignInDialog = showSignInDialogDisplayCallback;
            this.applicationUniqueId = applicationUniqueId;

            this.credentialStoreReader = CredentialStore.GetCredentialStoreReader();

            this.applicationNetworkMode.IsOnlineModeChanging += this.HandleIsOnlineModeChanging;
        }

        /// <summary>
        /// Try restore sign on state.
        /// </summary>
        /// <returns>true if could restore state, false otherwise</returns>
        public bool TryRestoreSignOnState()
        {
            UserCredential userCredential = this.credentialStoreReader.ReadCredentials(this.applicationUniqueId);

            if (userCredential == null)
            {
                return false;
            }

            updatingStateInternally = true;
            try
            {
                if (userCredential.WorkOffline)
                {
                    return this.applicationNetworkMode.SetOnlineMode(false);
                }

                FiReManagerConfiguration fiReManagerConfiguration = GetFiReManagerConfiguration(userCredential);

                if (fiReManagerConfiguration == null)
                {
                    return false;
                }

                if (!this.applicationNetworkMode.SetOnlineMode(false))
                {
                    return false;
                }

                this.fiReManager.SetConfiguration(fiReManagerConfiguration);
                return this.applicationNetworkMode.SetOnlineMode(true);
            }
            finally
            {
                updatingStateInternally = false;
            }
        }

        /// <summary>
        /// Handles the IsOnlineModeChanging event.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event data</param>
        private void HandleIsOnlineModeChanging(object sender, IsOnlineModeChangingEventArgs e)
        {
            if (updatingStateInternally || !e.Mode.IsOnlineMode)
            {
                // Do not continue if changes are originated by this workflow.
                return;
            }

            FiReManagerConfiguration configuration;
            if (this.showSignInDialog(out configuration))
            {
                this.fiReManager.SetConfiguration(configuration);
            }
            else
            {
                // Refuse to go online
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Try to build up a FiRe configuration based on stored credential.
        /// </summary>
        /// <returns>The built up configuration or null</returns>
        private FiReManagerConfiguration GetFiReManagerConfiguration(UserCredential userCredential)
        {
            ServerAccessProperties serverAccessProperties = new ServerAccessProperties
            {
                Password = userCredential.Password,
                Proxy = ToWebProxy(this.selectedProxy.Proxy),
                ServerConfiguration = (ServerConfiguration)userCredential.ServerConfiguration,
                UserName = userCredential.UserName
            };

            try
            {
                AuthenticationClient authenticationClient = new AuthenticationClient(serverAccessProperties, 10000);
                AuthenticationData authenticationData = authenticationClient.GetAuthenticationData();

                string authType = userCredential.ServerConfiguration.AuthenticationRequired
                                                  ? AuthenticationMethod.SingleSignOn.ToString()
                                                  : String.Empty;
                FiReAccessChannel fiReAccessChannel = new FiReAccessChannel(
                                                          userCredential.ServerConfiguration.Name,
                                                          userCredential.ServerConfiguration.AuthenticationUrl,
                                                          String.Empty,
                                                          userCredential.ServerConfiguration.RepositoryUrl,
                                                          userCredential.ServerConfiguration.ServiceBreakNotificationUrl,
                                                          authType,
                                                          userCredential.ServerConfiguration.AuthenticationRequired);

                Credential userChannelCredential =
                    new Credential(userCredential.UserName, userCredential.Password);

                FiReManagerConfiguration fiReManagerConfiguration =
                    new FiReManagerConfiguration(
                        fiReAccessChannel,
                        userChannelCredential,
                        authenticationData,
                        this.selectedProxy.Proxy);

                return fiReManagerConfiguration;
            }
            catch (System.Net.WebException)
            {
                // Authentication was unsuccessful.
            }
            catch (MaintenanceBreakException)
            {
            }
            catch (System.Security.Authentication.AuthenticationException)
            {
                // Authentication was unsuccessful.
            }
            catch (UnauthorizedAccessException)
            {
                // User was unauthorized to receive authentication data.
            }
            catch (InvalidOperationException)
            {
                // Invalid credentials or authentication data
            }

            return null;
        }

        /// <summary>
        /// Returns the web proxy for the selected proxy: None and Manual as the FiRe converter makes
        /// them; any other type keeps WebRequest.DefaultWebProxy.
        /// </summary>
        private static System.Net.IWebProxy ToWebProxy(IProxy proxy)
        {
            switch (proxy.ProxyType)
            {
                case ProxyType.None:
                    return null;
                case ProxyType.Manual:
                    var manualProxy = (ManualProxy)proxy;
                    return new System.Net.WebProxy(manualProxy.Address, manualProxy.Port)
                    {
                        UseDefaultCredentials = false,
                        Credentials = new System.Net.NetworkCredential(manualProxy.UserName, manualProxy.Password)
                    };
                default:
                    return System.Net.WebRequest.DefaultWebProxy;
            }
        }

        /// <summary>
        /// Displays the sign-in dialog
        /// </summary>
        /// <param name="preferences">Reference to preferences</param>
        /// <param name="selectedProxy">Reference to selected proxy</param>
        /// <param name="applicationInfo">Host application metadata</param>
        /// <param name="dialogIcon">The sign in form Icon.</param>
        /// <param name="returnedConfiguration">
        /// Returned FiRe manager configuration data or null
        /// </param>
        /// <returns>true if configuration was successfull; otherwise false</returns>
        private bool ShowSignInDialog(IPreferences preferences,
                                  ISelectedProxy selectedProxy,
                                  IApplicationInfo applicationInfo,
                                  Icon dialogIcon,
                                  out FiReManagerConfiguration returnedConfiguration)
        {
            FiReManagerConfiguration configuration = null;
            Form hostWindow = Form.ActiveForm;

            Func<DialogResult> createModalDialog = delegate
            {
                using (SignInView signInView = new SignInView())
                {
                    signInView.Initialize(preferences, selectedProxy, applicationInfo);
                    if (dialogIcon != null)
                    {
                        signInView.Icon = dialogIcon;
                    }

                    DialogResult dlgResult = signInView.ShowDialog(hostWindow);

                    configuration = signInView.FiReManagerConfiguration;

                    return dlgResult;
                }
            };

            DialogResult result;

            if (hostWindow != null && hostWindow.InvokeRequired)
            {
                result = (DialogResult)hostWindow.Invoke(createModalDialog);
            }
            else
            {
                result = createModalDialog();
            }

            returnedConfiguration = configuration;

            return result == DialogResult.OK;
        }
    }
}
