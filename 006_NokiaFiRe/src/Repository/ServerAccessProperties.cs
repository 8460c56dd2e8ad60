namespace Nokia.FiRe.Repository
{
    using System.Net;
    using Nokia.FiRe.Authentication;

    /// <summary>
    /// The server access properties class containing all the properties used to establish a FUM repository connection.
    /// </summary>
    public class ServerAccessProperties
    {
        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        /// <value>The user name.</value>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the authentication data.
        /// </summary>
        /// <value>The authentication data.</value>
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// Gets or sets the server configuration.
        /// </summary>
        /// <value>The server configuration.</value>
        public ServerConfiguration ServerConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the HTTP proxy.
        /// </summary>
        /// <value>The HTTP proxy.</value>
        public IWebProxy Proxy { get; set; }
    }
}
