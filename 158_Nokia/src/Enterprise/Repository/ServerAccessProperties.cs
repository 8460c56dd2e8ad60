using System.Net;

namespace Nokia.Enterprise.Repository
{
    /// <summary>
    /// Information that provides access to a repository's server.
    /// </summary>
    public class ServerAccessProperties
    {
        private string userName;
        private string password;
        private string applicationVendor = "Nokia Corporation";
        private string applicationName;
        private string applicationVersion;
        private IWebProxy proxy;
        private ServerConfiguration serverConfiguration;
        
        /// <summary>
        /// Constructs a new object.
        /// </summary>
        public ServerAccessProperties()
        {
        }

        /// <summary>
        /// Constructs a new object.
        /// </summary>
        /// <param name="userName">Username in X509 certificate (e.g x123456)</param>
        /// <param name="password">Password to access to pseudonym certificate</param>
        /// <param name="applicationName">Unique identifier that identifies the application to be used when a connection to a repository is made.</param>
        /// <param name="applicationVersion">A String that identifies the version of the application to be used when making a connection to a repository. This can be any string that the developer wants to associate with this instantiation of the FiRe engine.</param>
        /// <param name="applicationVendor">A String that identifies the vendor of the application to be used when making a connection to a repository.</param>
        /// <param name="serverConfiguration">Server configuration</param>
        public ServerAccessProperties(
            string userName,
            string password,
            string applicationName,
            string applicationVersion,
            string applicationVendor,
            ServerConfiguration serverConfiguration)
        {
            this.userName = userName;
            this.password = password;
            this.applicationName = applicationName;
            this.applicationVersion = applicationVersion;
            this.serverConfiguration = serverConfiguration;
            this.applicationVendor = applicationVendor;
        }

        /// <summary>
        /// Constructs a new object.
        /// </summary>
        /// <param name="userName">Username in X509 certificate (e.g x123456)</param>
        /// <param name="password">Password to access to pseudonym certificate</param>
        /// <param name="applicationName">Unique identifier that identifies the application to be used when a connection to a repository is made.</param>
        /// <param name="applicationVersion">A String that identifies the version of the application to be used when making a connection to a repository. This can be any string that the developer wants to associate with this instantiation of the FiRe engine.</param>
        /// <param name="applicationVendor">A String that identifies the vendor of the application to be used when making a connection to a repository.</param>
        /// <param name="serverConfiguration">Server configuration</param>
        /// <param name="proxy">proxy settings</param>
        public ServerAccessProperties(
            string userName,
            string password,
            string applicationName,
            string applicationVersion,
            string applicationVendor,
            ServerConfiguration serverConfiguration,
            IWebProxy proxy)
        {
            this.userName = userName;
            this.password = password;
            this.applicationName = applicationName;
            this.applicationVersion = applicationVersion;
            this.applicationVendor = applicationVendor;
            this.serverConfiguration = serverConfiguration;
            this.proxy = proxy;
        }

        /// <summary>
        /// Unique username in X509 certificate.
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// Password for access to certificate.
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Unique identifier that identifies the vendor of the application to be used when 
        /// a connection to a repository is made.
        /// </summary>
        public string ApplicationVendor
        {
            get { return applicationVendor; }
            set { applicationVendor = value; }
        }

        /// <summary>
        /// Unique identifier that identifies the application to be used when 
        /// a connection to a repository is made.
        /// </summary>
        public string ApplicationName
        {
            get { return applicationName; }
            set { applicationName = value; }
        }

        /// <summary>
        /// A String that identifies the version of the application to be used when making a 
        /// connection to a repository. This can be any string that the developer wants to associate 
        /// with this instantiation of the FiRe engine.
        /// </summary>
        public string ApplicationVersion
        {
            get { return applicationVersion; }
            set { applicationVersion = value; }
        }

        /// <summary>
        /// Server configuration.
        /// </summary>
        public ServerConfiguration ServerConfiguration
        {
            get { return serverConfiguration; }
            set { serverConfiguration = value; }
        }

        /// <summary>
        /// proxy
        /// </summary>
        public IWebProxy Proxy
        {
            get { return proxy; }
            set { proxy = value; }
        }

        /// <summary>
        /// This property will control how long the web request to the Firmware Management service 
        /// should continue before throwing a RequestTimeoutException. Setting a value to 0 or less 
        /// will instruct the calls to Firmware Management Service to wait indefinitely. This should 
        /// be used in conjuncture with the IdleTimeout property of the Download Manager  
        /// so that a timeout exception cannot be triggered by the download manager prematurely while calls are being made.</summary>
        public int DownloadIdleTimeout { get; set; }
    }
}
