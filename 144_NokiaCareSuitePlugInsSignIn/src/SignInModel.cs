namespace Nokia.CareSuite.PlugIns.SignIn
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Security.Authentication;
    using Nokia.Api.Credentials;
    using Nokia.CareSuite.Applications;
    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.Net.SelectedProxy;
    using Nokia.CareSuite.Preferences;
    using Nokia.FiRe.Authentication;
    using Nokia.FiRe.Repository;
    using Nokia.FiRe.Repository.Exceptions;
    using PlugIns.SignIn.Properties;

    /// <summary>
    /// The model for the SignIn status bar item.
    /// </summary>
    [DefaultPreferences(
        "Nokia.CareSuite.PlugIns.SignIn.Properties.Resources",
        "SignInPreferences")]
    internal sealed class SignInModel : ISignInModel
    {
        private const string Separator = "_|_";
        private readonly ISelectedProxy selectedProxy;
        private readonly IPreferencesAccessor preferencesAccesor;
        private readonly ServerConfigurations serverConfigurations;
        private readonly IApplicationInfo applicationInfo;
        private readonly ISystemHelper systemHelper;
        private readonly string cookieDirectory;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignInModel" /> class.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        /// <param name="selectedProxy">The selected proxy.</param>
        /// <param name="applicationInfo">The application information.</param>
        public SignInModel(IPreferences preferences, ISelectedProxy selectedProxy, IApplicationInfo applicationInfo) 
            : this(preferences, selectedProxy, applicationInfo, new ServerConfigurations(new Nokia.FiRe.Repository.ServerConfigurations(), new SystemHelper()), new SystemHelper())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignInModel" /> class.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        /// <param name="selectedProxy">The selected proxy.</param>
        /// <param name="applicationInfo">The application information.</param>
        /// <param name="serverConfigurations">The server configurations.</param>
        /// <param name="systemHelper">The system helper.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <list type="bullet">
        /// <item><paramref name="preferences" /> is <see langword="null" /></item>
        /// <item><paramref name="selectedProxy" /> is <see langword="null" /></item>
        /// <item><paramref name="applicationInfo" /> is <see langword="null" /></item>
        /// </list>
        /// </exception>
        internal SignInModel(IPreferences preferences, ISelectedProxy selectedProxy, IApplicationInfo applicationInfo, ServerConfigurations serverConfigurations, ISystemHelper systemHelper)
        {
            if (preferences == null)
            {
                throw new ArgumentNullException("preferences");
            }

            if (selectedProxy == null)
            {
                throw new ArgumentNullException("selectedProxy");
            }

            if (applicationInfo == null)
            {
                throw new ArgumentNullException("applicationInfo");
            }

            this.preferencesAccesor = preferences.GetPreferenceAccessor(typeof(SignInModel));

            this.selectedProxy = selectedProxy;
            this.applicationInfo = applicationInfo;
            this.serverConfigurations = serverConfigurations;
            this.systemHelper = systemHelper;

            this.cookieDirectory = this.preferencesAccesor.Read<string>(Resources.CookiePathPreference);
            this.cookieDirectory = this.cookieDirectory.Replace("$(ApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

            this.RememberSettings = this.preferencesAccesor.Read<bool>(Resources.RememberMySettingsPreference);
        }

        /// <summary>
        /// Occurs when verification of the credential is completed.
        /// </summary>
        public event EventHandler<VerifyCredentialCompletedEventArgs> VerifyCredentialCompleted;

        /// <summary>
        /// Gets the selected proxy.
        /// </summary>
        /// <value>The selected proxy.</value>
        public IProxy SelectedProxy
        {
            get
            {
                return this.selectedProxy.Proxy;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to remember the settings.
        /// </summary>
        /// <value><see langword="true" /> to remember the settings, <see langword="false" /> otherwise.</value>
        public bool RememberSettings { get; set; }

        /// <summary>
        /// Gets the server configurations.
        /// </summary>
        /// <returns>The read-only collection of <see cref="ServerConfiguration" />.</returns>
        public ReadOnlyCollection<ServerConfiguration> GetServerConfigurations()
        {
            return this.serverConfigurations.GetServerConfigurations();
        }

        /// <summary>
        /// Gets the default server configuration.
        /// </summary>
        /// <returns>The <see cref="ServerConfiguration" />.</returns>
        public ServerConfiguration GetDefaultServerConfiguration()
        {
            return this.serverConfigurations.DefaultServerConfiguration;
        }

        /// <summary>
        /// Starts an asynchronous operation to verify a single user credential.
        /// </summary>
        /// <param name="userCredential">The user credential.</param>
        public void BeginVerifyCredential(UserCredential userCredential)
        {
            this.systemHelper.QueueUserWorkItem(VerifyCredentialAsync, userCredential);
        }

        /// <summary>
        /// Saves the user credential.
        /// </summary>
        /// <param name="userCredential">The user credential.</param>
        public void SaveCredential(UserCredential userCredential)
        {
            if (!this.systemHelper.DirectoryExist(this.cookieDirectory))
            {
                this.systemHelper.CreateDirectory(this.cookieDirectory);
            }

            string cookieFilePath = Path.Combine(this.cookieDirectory, userCredential.ServerConfiguration.Name);

            using (StreamWriter streamWriter = this.systemHelper.CreateStreamWriter(cookieFilePath, false, System.Text.Encoding.UTF8))
            {
                streamWriter.Write(XorEncryptDecrypt.Encrypt(string.Format(
                        CultureInfo.InvariantCulture,
                        "{0}{1}{2}",
                        userCredential.UserName,
                        Separator,
                        userCredential.Password)));               
            }
        }

        /// <summary>
        /// Deletes the user credential.
        /// </summary>
        /// <param name="userCredential">The user credential.</param>
        public void DeleteCredentials(UserCredential userCredential)
        {
            string cookieFilePath = Path.Combine(this.cookieDirectory, userCredential.ServerConfiguration.Name);

            if (this.systemHelper.FileExist(cookieFilePath))
            {
                this.systemHelper.DeleteFile(cookieFilePath);
            }
        }

        /// <summary>
        /// Saves whether to remember the settings.
        /// </summary>
        public void SaveRememberSettingPreference()
        {
            this.preferencesAccesor.Write(Resources.RememberMySettingsPreference, this.RememberSettings);
        }

        /// <summary>
        /// Reads the credential from cookie.
        /// </summary>
        /// <param name="serverName">Name of the server.</param>
        /// <returns>The <see cref="Credential" /> instance.</returns>
        public Credential ReadCredentialFromCookie(string serverName)
        {
            Credential credential = new Credential(string.Empty, string.Empty);

            string filePath = Path.Combine(this.cookieDirectory, serverName);

            if (!this.systemHelper.FileExist(filePath))
            {
                return credential;
            }

            string content;
            using (TextReader textReader = this.systemHelper.CreateTextReader(filePath))
            {
                content = textReader.ReadToEnd();
            }

            if (string.IsNullOrEmpty(content))
            {
                return credential;
            }

            string decrypted = XorEncryptDecrypt.Decrypt(content);

            string[] info = decrypted.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries);

            if (info.Length == 2)
            {
                credential = new Credential(info[0], info[1]);
            }
            
            return credential;
        }

        /// <summary>
        /// Loads the server configurations.
        /// </summary>
        public void LoadServerConfigurations()
        {
            string userGroupsConfigurationFilePath = Path.Combine(this.applicationInfo.ApplicationAssemblyDirectoryPath, "usergroupsconfiguration.cfg");
            this.serverConfigurations.LoadFromFile(userGroupsConfigurationFilePath);
        }

        /// <summary>
        /// Verifies the credential in an asynchronous operation.
        /// </summary>
        /// <param name="credentials">The credential.</param>
        internal void VerifyCredentialAsync(object credentials)
        {
            UserCredential userCredential = credentials as UserCredential;

            try
            {
                ServerAccessProperties serverAccessProperties = new ServerAccessProperties
                {
                    Password = userCredential.Password, 
                    Proxy = this.GetWebProxy(this.selectedProxy.Proxy), 
                    ServerConfiguration = (ServerConfiguration)userCredential.ServerConfiguration, 
                    UserName = userCredential.UserName
                };

                AuthenticationClient authenticationClient = new AuthenticationClient(serverAccessProperties, 10000);
                AuthenticationData authenticationData = authenticationClient.GetAuthenticationData();

                this.OnVerifyCredentialCompleted(new VerifyCredentialCompletedEventArgs(true, string.Empty, userCredential, authenticationData));
            }
            catch (WebException)
            {
                this.OnVerifyCredentialCompleted(new VerifyCredentialCompletedEventArgs(false, Resources.SignIn_ErrorMessage_ErrorOccuredWhileAccessingNetwork, userCredential, null));
            }
            catch (MaintenanceBreakException ex)
            {
                string maintenanceTimeSpan = string.Empty;

                bool isInMaintenance = ex.MaintenanceEndUtc > DateTime.UtcNow;

                if (isInMaintenance)
                {
                    maintenanceTimeSpan = string.Format(CultureInfo.InvariantCulture, Resources.SignIn_ErrorMessage_MaintenanceBreakTimeSpan, ex.MaintenanceStartUtc.ToShortDateString(), ex.MaintenanceEndUtc.ToShortDateString());
                }

                string errorMessage = string.Format(CultureInfo.InvariantCulture, Resources.SignIn_ErrorMessage_MaintenanceBreak, maintenanceTimeSpan);

                this.OnVerifyCredentialCompleted(new VerifyCredentialCompletedEventArgs(false, errorMessage, userCredential, null));
            }
            catch (AuthenticationException)
            {
                this.OnVerifyCredentialCompleted(new VerifyCredentialCompletedEventArgs(false, Resources.SignIn_ErrorMessage_IncorrectCredential, userCredential, null));
            }
            catch (UnauthorizedAccessException)
            {
                this.OnVerifyCredentialCompleted(new VerifyCredentialCompletedEventArgs(false, Resources.SignIn_ErrorMessage_IncorrectCredential, userCredential, null));
            }
            catch (InvalidOperationException)
            {
                this.OnVerifyCredentialCompleted(new VerifyCredentialCompletedEventArgs(false, Resources.SignIn_ErrorMessage_ErrorOccuredWhileAccessingNetwork, userCredential, null));
            }
            catch (Exception ex)
            {
                this.OnVerifyCredentialCompleted(new VerifyCredentialCompletedEventArgs(false, ex.Message, userCredential, null));
            }
        }

        /// <summary>
        /// Called when verification of credential is completed.
        /// </summary>
        /// <param name="args">The <see cref="VerifyCredentialCompletedEventArgs" /> instance containing the event data.</param>
        private void OnVerifyCredentialCompleted(VerifyCredentialCompletedEventArgs args)
        {
            EventHandler<VerifyCredentialCompletedEventArgs> handler = this.VerifyCredentialCompleted;

            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Gets the web proxy from the <see cref="IProxy" />.
        /// </summary>
        /// <param name="proxy">The proxy.</param>
        /// <returns>The <see cref="WebProxy" /> instance.</returns>
        /// <exception cref="System.InvalidOperationException">
        /// Invalid manual proxy
        /// </exception>
        private IWebProxy GetWebProxy(IProxy proxy)
        {
            switch (proxy.ProxyType)
            {
                case ProxyType.System:
                    return System.Net.WebRequest.GetSystemWebProxy();
                case ProxyType.None:
                    return null;
                case ProxyType.Manual:
                    ManualProxy manualProxy = proxy as ManualProxy;
                    if (manualProxy == null)
                    {
                        throw new InvalidOperationException("Invalid manual proxy");
                    }

                    return new WebProxy(manualProxy.Address, manualProxy.Port)
                    {
                        UseDefaultCredentials = false,
                        Credentials = new NetworkCredential(manualProxy.UserName, manualProxy.Password)
                    };
                default:
                    throw new NotSupportedException("Proxy type not supported");
            }
        }
    }
}
