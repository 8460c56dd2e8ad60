using System;
using System.Xml;
using System.Collections.Specialized;

namespace Nokia.Enterprise.Repository
{
	public class ServerConfiguration
	{
		#region Private Member Variables

		private string releaseNotesUrl;
		private string name;
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Scope = "member", Target = "authenticationUrl")]
		private string authenticationUrl;
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Scope = "member", Target = "repositoryUrl")]
		private string repositoryUrl;
		private bool authenticationRequired;
		private AuthenticationMethod authenticationMethod;
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Scope = "member", Target = "repositoryUrl")]
		private string serviceBreakNotificationUrl;
        private StringDictionary properties = new StringDictionary();

		#endregion

		/// <summary>
		/// New instance of ServerConfiguration class
		/// </summary>
		public ServerConfiguration()
		{

		}

		#region Constructors

		/// <summary>
		/// New instance of the ServerConfiguration class
		/// </summary>
		/// <param name="fileName">Name of the XML file from which configuration information should be read</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings")]
		public ServerConfiguration(string fileName)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(fileName);

			XmlNode rootNode = xmlDoc.DocumentElement;
			this.name = GetTagValue(rootNode, "Name");
			this.authenticationUrl = GetTagValue(rootNode, "AuthenticationUrl");
			this.releaseNotesUrl = GetTagValue(rootNode, "ReleaseNotesUrl");
			this.repositoryUrl = GetTagValue(rootNode, "RepositoryUrl");
			this.serviceBreakNotificationUrl = GetTagValue(rootNode, "ServiceBreakNotificationUrl");
			string authRequired = GetTagValue(rootNode, "AuthenticationRequired");
			this.authenticationRequired = !string.IsNullOrEmpty(authRequired) && ("1" == authRequired);
			string authMethod = GetTagValue(rootNode, "AuthenticationMethod");
			switch (authMethod)
			{
				case "0":	this.authenticationMethod = AuthenticationMethod.None;		break;
				case "1":	this.authenticationMethod = AuthenticationMethod.WebSso;			break;
			}

            XmlNode propertiesNode = rootNode.SelectSingleNode("Properties");
            if (propertiesNode != null)
            {
                foreach (XmlNode property in propertiesNode.ChildNodes)
                {
                    if (property.NodeType == XmlNodeType.Element)
                    {
                        this.properties[property.Name] = property.InnerText;
                    }
                }
            }
		}

		/// <summary>
		/// New instance of the ServerConfiguration class with just weblogin url
		/// </summary>
		/// <param name="name">Name of the repository server</param>
		/// <param name="authenticationUrl">Url to authenticate the user</param>
		/// <param name="repositoryUrl">Url of the repository</param>
		/// <param name="authenticationRequired">Authentication is required or not. Supply true to indicate authentication else false</param>
		/// <param name="authenticationMethod">Authentication method</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings")]
		public ServerConfiguration(string name, string authenticationUrl, string repositoryUrl, bool authenticationRequired, AuthenticationMethod authenticationMethod)
        {
            this.name = name;
            this.authenticationUrl = authenticationUrl;
            this.repositoryUrl = repositoryUrl;
            this.authenticationRequired = authenticationRequired;
            this.authenticationMethod = authenticationMethod;
        }
		/// <summary>
		/// New instance of the ServerConfiguration class
		/// </summary>
		/// <param name="name">Name of the repository server</param>
		/// <param name="authenticationUrl">Url to authenticate the user</param>
		/// <param name="repositoryUrl">Url of the repository</param>
		/// <param name="releaseNotesUrl">Url of the release notes</param>
		/// <param name="authenticationRequired">Authentication is required or not. Supply true to indicate authentication else false</param>
		/// <param name="authenticationMethod">Authentication method</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings")]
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
		/// New instance of the ServerConfiguration class
		/// </summary>
		/// <param name="name">Name of the repository server</param>
		/// <param name="authenticationUrl">Url to authenticate the user</param>
		/// <param name="repositoryUrl">Url of the repository</param>
		/// <param name="authenticationRequired">Authentication is required or not. Supply true to indicate authentication else false</param>
		/// <param name="authenticationMethod">Authentication method</param>
		public ServerConfiguration(string name, Uri authenticationUrl, Uri repositoryUrl, bool authenticationRequired, AuthenticationMethod authenticationMethod)
		{
			this.name = name;
			this.authenticationUrl = authenticationUrl.AbsoluteUri;
			this.repositoryUrl = repositoryUrl.AbsoluteUri;
			this.authenticationRequired = authenticationRequired;
			this.authenticationMethod = authenticationMethod;
		}

		/// <summary>
		/// New instance of the ServerConfiguration class
		/// </summary>
		/// <param name="name">Name of the repository server</param>
		/// <param name="authenticationUrl">Url to authenticate the user</param>
		/// <param name="repositoryUrl">Url of the repository</param>
		/// <param name="releaseNotesUrl">Url of the release notes</param>
		/// <param name="authenticationRequired">Authentication is required or not. Supply true to indicate authentication else false</param>
		/// <param name="authenticationMethod">Authentication method</param>
		public ServerConfiguration(string name, Uri authenticationUrl, Uri repositoryUrl, Uri releaseNotesUrl, bool authenticationRequired, AuthenticationMethod authenticationMethod)
		{
			this.name = name;
			this.authenticationUrl = authenticationUrl.AbsoluteUri;
			this.repositoryUrl = repositoryUrl.AbsoluteUri;
			this.releaseNotesUrl = releaseNotesUrl.AbsoluteUri;
			this.authenticationRequired = authenticationRequired;
			this.authenticationMethod = authenticationMethod;
		}

		#endregion

		#region Overrides from Object

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return name;
		}

		#endregion

		/// <summary>
		/// Server identifier derived from the repository URL
		/// </summary>
		public string Id
		{
			get
			{
				if (this.repositoryUrl == null)
				{
					return null;
				}
				int pos = this.repositoryUrl.IndexOf("://");
				if (-1 == pos)
				{
					return null;
				}
				return this.repositoryUrl.Substring(pos + 3).Replace('/', '_');
			}
		}

		#region Public Properites Read/Write

		/// <summary>
		/// Name of the repository server
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Authentication URL
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
		public string AuthenticationUrl
		{
			get { return authenticationUrl; }
			set { authenticationUrl = value; }
		}

		/// <summary>
		/// Repository URL
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
		public string RepositoryUrl
		{
			get { return repositoryUrl; }
			set { repositoryUrl = value; }
		}

        /// <summary>
        /// Release notes URL
        /// </summary>
        public string ReleaseNotesUrl
        {
            get { return releaseNotesUrl; }
            set { releaseNotesUrl = value; }
        }

		/// <summary>
		/// Is authentication required when accessing the repository
		/// </summary>
		public bool AuthenticationRequired
		{
			get { return authenticationRequired; }
			set { authenticationRequired = value; }
		}

		/// <summary>
		/// Authentication Method
		/// </summary>
		public AuthenticationMethod AuthenticationMethod
        {
            get { return authenticationMethod; }
            set { authenticationMethod = value; }
        }

        public StringDictionary Properties
        {
            get { return properties; }
        }

		/// <summary>
		/// Service break notification URL
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
		public string ServiceBreakNotificationUrl
		{
			get { return this.serviceBreakNotificationUrl; }
			set { this.serviceBreakNotificationUrl = value; }
		}

		#endregion

		#region Helper Methods

		/// <summary> Finds the specific child node of the parent node provided, if found returns
        /// the value or returns empty string </summary>
        /// <param name="parentXmlNode"> Parent xml node </param>
        /// <param name="tagName"> tag name to be found. </param>
        /// <returns> Tag value or Empty string. </returns>
		private string GetTagValue(XmlNode parentXmlNode, string tagName)
        {
		    XmlNode childNode = parentXmlNode.SelectSingleNode(tagName);
            
            if (childNode != null)
            {
				return childNode.InnerText;
            }
            else
            {
                return "";
            }
        }

		#endregion

	}
}
