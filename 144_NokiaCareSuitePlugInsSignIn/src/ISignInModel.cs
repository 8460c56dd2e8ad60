namespace Nokia.CareSuite.PlugIns.SignIn
{
    using System;
    using System.Collections.ObjectModel;
    using Nokia.Api.Credentials;
    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.Net.SelectedProxy;
    using Nokia.FiRe.Repository;

    /// <summary>
    /// Declares the interface of the SignInModel class.
    /// </summary>
    internal interface ISignInModel
    {
        /// <summary>
        /// Occurs when verification of the credential is completed.
        /// </summary>
        event EventHandler<VerifyCredentialCompletedEventArgs> VerifyCredentialCompleted;

        /// <summary>
        /// Gets or sets a value indicating whether to remember the settings.
        /// </summary>
        /// <value><see langword="true" /> to remember the settings, <see langword="false" /> otherwise.</value>
        bool RememberSettings { get; set; }

        /// <summary>
        /// Gets the selected proxy.
        /// </summary>
        /// <value>The selected proxy.</value>
        IProxy SelectedProxy { get; }

        /// <summary>
        /// Starts an asynchronous operation to verify a single user credential.
        /// </summary>
        /// <param name="userCredential">The user credential.</param>
        void BeginVerifyCredential(UserCredential userCredential);

        /// <summary>
        /// Deletes the user credentials.
        /// </summary>
        /// <param name="userCredential">The user credential.</param>
        void DeleteCredentials(UserCredential userCredential);

        /// <summary>
        /// Gets the server configurations.
        /// </summary>
        /// <returns>The read-only collection of <see cref="ServerConfiguration" />.</returns>
        ReadOnlyCollection<ServerConfiguration> GetServerConfigurations();

        /// <summary>
        /// Gets the default server configuration.
        /// </summary>
        /// <returns>The <see cref="ServerConfiguration" />.</returns>
        ServerConfiguration GetDefaultServerConfiguration();

        /// <summary>
        /// Loads the server configurations from file.
        /// </summary>
        void LoadServerConfigurations();

        /// <summary>
        /// Reads the credential from cookie.
        /// </summary>
        /// <param name="serverName">Name of the server.</param>
        /// <returns>The <see cref="Credential" /> instance.</returns>
        Credential ReadCredentialFromCookie(string serverName);

        /// <summary>
        /// Saves the user credential.
        /// </summary>
        /// <param name="userCredential">The user credential.</param>
        void SaveCredential(UserCredential userCredential);

        /// <summary>
        /// Saves the remember setting preference.
        /// </summary>
        void SaveRememberSettingPreference();
    }
}
