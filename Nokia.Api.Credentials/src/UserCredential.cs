/*
 * The credential a user signed in with for one application: user name, password and the server
 * (user group) it is valid for, or the choice to work offline without signing in.
 */
namespace Nokia.Api.Credentials
{
    using Nokia.FiRe.Repository;

    /// <summary>
    /// Represents the sign-in credential of a user.
    /// </summary>
    public class UserCredential
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserCredential"/> class.
        /// </summary>
        /// <param name="userName">The user name.</param>
        /// <param name="password">The password.</param>
        /// <param name="serverConfiguration">The server configuration the credential is valid for.</param>
        public UserCredential(string userName, string password, ServerConfiguration serverConfiguration)
        {
            this.UserName = userName;
            this.Password = password;
            this.ServerConfiguration = serverConfiguration;
        }

        /// <summary>
        /// Gets the user name.
        /// </summary>
        public string UserName { get; private set; }

        /// <summary>
        /// Gets the password.
        /// </summary>
        public string Password { get; private set; }

        /// <summary>
        /// Gets the server configuration the credential is valid for.
        /// </summary>
        public ServerConfiguration ServerConfiguration { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user chose to work offline instead of signing in.
        /// </summary>
        public bool WorkOffline { get; set; }
    }
}
