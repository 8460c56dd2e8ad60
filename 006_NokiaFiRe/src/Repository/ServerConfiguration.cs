namespace Nokia.FiRe.Repository
{
    using System;
    using System.Collections.Specialized;
    using System.Xml;

    /// <summary>
    /// The server configuration class containing all the properties used to define a FUM server configuration.
    /// </summary>
    public class ServerConfiguration
    {
        private readonly StringDictionary properties = new StringDictionary();
        private string releaseNotesUrl;
        private string name;
        private string authenticationUrl;
        private string repositoryUrl;
        private bool authenticationRequired;
        private AuthenticationMethod authenticationMethod;
        private string serviceBreakNotificationUrl;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConfiguration"/> class.
        /// </summary>
        public ServerConfiguration()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConfiguration"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public ServerConfiguration(string fileName)
        {
            var xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(fileName);
            var ugroup = xml.DocumentElement;
            this.name = this.GetTagValue(ugroup, "Name");
            this.authenticationUrl = this.GetTagValue(ugroup, "AuthenticationUrl");
            this.releaseNotesUrl = this.GetTagValue(ugroup, "ReleaseNotesUrl");
            this.repositoryUrl = this.GetTagValue(ugroup, "RepositoryUrl");
            this.serviceBreakNotificationUrl = this.GetTagValue(ugroup, "ServiceBreakNotificationUrl");

            var nolenab = this.GetTagValue(ugroup, "AuthenticationRequired");
            this.authenticationRequired = !string.IsNullOrEmpty(nolenab) && "1" == nolenab;

            var nolaccenab = this.GetTagValue(ugroup, "AuthenticationMethod");
            switch (nolaccenab)
            {
                case "0":
                    this.authenticationMethod = AuthenticationMethod.None;
                    break;
                case "1":
                    this.authenticationMethod = AuthenticationMethod.WebSso;
                    break;
            }

            var propertiesNode = ugroup.SelectSingleNode("Properties");
            if (propertiesNode != null)
            {
                foreach (XmlNode node in propertiesNode.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        this.properties[node.Name] = node.InnerText;
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConfiguration"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="authenticationUrl">The authentication URL.</param>
        /// <param name="repositoryUrl">The repository URL.</param>
        /// <param name="authenticationRequired">if set to <c>true</c> [authentication required].</param>
        /// <param name="authenticationMethod">The authentication method.</param>
        public ServerConfiguration(string name, string authenticationUrl, string repositoryUrl, bool authenticationRequired, AuthenticationMethod authenticationMethod)
        {
            this.name = name;
            this.authenticationUrl = authenticationUrl;
            this.repositoryUrl = repositoryUrl;
            this.authenticationRequired = authenticationRequired;
            this.authenticationMethod = authenticationMethod;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConfiguration"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="authenticationUrl">The authentication URL.</param>
        /// <param name="repositoryUrl">The repository URL.</param>
        /// <param name="releaseNotesUrl">The release notes URL.</param>
        /// <param name="authenticationRequired">if set to <c>true</c> [authentication required].</param>
        /// <param name="authenticationMethod">The authentication method.</param>
        public ServerConfiguration(string name, string authenticationUrl, string repositoryUrl, string releaseNotesUrl, bool authenticationRequired, AuthenticationMethod authenticationMethod)
        {
            this.name = name;
            this.authenticationUrl = authenticationUrl;
            this.repositoryUrl = repositoryUrl;
            this.releaseNotesUrl = releaseNotesUrl;
            this.authenticationRequired = authenticationRequired;
            this.authenticationMethod = authenticationMethod;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConfiguration"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="authenticationUrl">The authentication URL.</param>
        /// <param name="repositoryUrl">The repository URL.</param>
        /// <param name="authenticationRequired">if set to <c>true</c> [authentication required].</param>
        /// <param name="authenticationMethod">The authentication method.</param>
        public ServerConfiguration(string name, Uri authenticationUrl, Uri repositoryUrl, bool authenticationRequired, AuthenticationMethod authenticationMethod)
        {
            this.name = name;
            this.authenticationUrl = authenticationUrl.AbsoluteUri;
            this.repositoryUrl = repositoryUrl.AbsoluteUri;
            this.authenticationRequired = authenticationRequired;
            this.authenticationMethod = authenticationMethod;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConfiguration"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="authenticationUrl">The authentication URL.</param>
        /// <param name="repositoryUrl">The repository URL.</param>
        /// <param name="releaseNotesUrl">The release notes URL.</param>
        /// <param name="authenticationRequired">if set to <c>true</c> [authentication required].</param>
        /// <param name="authenticationMethod">The authentication method.</param>
        public ServerConfiguration(string name, Uri authenticationUrl, Uri repositoryUrl, Uri releaseNotesUrl, bool authenticationRequired, AuthenticationMethod authenticationMethod)
        {
            this.name = name;
            this.authenticationUrl = authenticationUrl.AbsoluteUri;
            this.repositoryUrl = repositoryUrl.AbsoluteUri;
            this.releaseNotesUrl = releaseNotesUrl.AbsoluteUri;
            this.authenticationRequired = authenticationRequired;
            this.authenticationMethod = authenticationMethod;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id
        {
            get
            {
                if (this.repositoryUrl == null)
                {
                    return null;
                }

                var iProtMarker = this.repositoryUrl.IndexOf("://");
                if (iProtMarker == -1)
                {
                    return null;
                }

                return this.repositoryUrl.Substring(iProtMarker + 3).Replace('/', '_');
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets the authentication URL.
        /// </summary>
        /// <value>The authentication URL.</value>
        public string AuthenticationUrl
        {
            get
            {
                return this.authenticationUrl;
            }

            set
            {
                this.authenticationUrl = value;
            }
        }

        /// <summary>
        /// Gets or sets the repository URL.
        /// </summary>
        /// <value>The repository URL.</value>
        public string RepositoryUrl
        {
            get
            {
                return this.repositoryUrl;
            }

            set
            {
                this.repositoryUrl = value;
            }
        }

        /// <summary>
        /// Gets or sets the release notes URL.
        /// </summary>
        /// <value>The release notes URL.</value>
        public string ReleaseNotesUrl
        {
            get
            {
                return this.releaseNotesUrl;
            }

            set
            {
                this.releaseNotesUrl = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [authentication required].
        /// </summary>
        /// <value>
        /// <c>true</c> if [authentication required]; otherwise, <c>false</c>.
        /// </value>
        public bool AuthenticationRequired
        {
            get
            {
                return this.authenticationRequired;
            }

            set
            {
                this.authenticationRequired = value;
            }
        }

        /// <summary>
        /// Gets or sets the authentication method.
        /// </summary>
        /// <value>The authentication method.</value>
        public AuthenticationMethod AuthenticationMethod
        {
            get
            {
                return this.authenticationMethod;
            }

            set
            {
                this.authenticationMethod = value;
            }
        }

        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public StringDictionary Properties
        {
            get
            {
                return this.properties;
            }
        }

        /// <summary>
        /// Gets or sets the service break notification URL.
        /// </summary>
        /// <value>The service break notification URL.</value>
        public string ServiceBreakNotificationUrl
        {
            get
            {
                return this.serviceBreakNotificationUrl;
            }

            set
            {
                this.serviceBreakNotificationUrl = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return this.name;
        }

        private string GetTagValue(XmlNode parentXmlNode, string tagName)
        {
            var node = parentXmlNode.SelectSingleNode(tagName);
            if (node != null)
            {
                return node.InnerText;
            }

            return string.Empty;
        }
    }
}
