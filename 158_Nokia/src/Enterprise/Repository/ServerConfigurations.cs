/*
 * Builds a list of repository server configurations, either from one XML file or from every
 * .config file in a directory. In the XML file, each user_group element becomes one entry; in a
 * directory, each file is handed to the ServerConfiguration file constructor. Both loaders clear
 * the list first, so a load replaces rather than appends. The string indexer then finds an entry
 * by name, ignoring case. Callers see a read-only collection, while the loaders write through the
 * protected Items list.
 */
#pragma warning disable 1591

namespace Nokia.Enterprise.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Xml.XPath;

    /// <summary>
    /// Contains available repository servers.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public class ServerConfigurations : ReadOnlyCollection<ServerConfiguration>
    {
        /// <summary>
        /// Initializes a new instance of the ServerConfigurations class.
        /// </summary>
        public ServerConfigurations() : base(new List<ServerConfiguration>())
        {
        }

        /// <summary>
        /// Gets a server configuration by its name.
        /// </summary>
        /// <param name="serverConfigurationName">Name of the server configuration.</param>
        /// <returns>Server configuration information if server configuration with the specified
        /// <paramref name="serverConfigurationName"/> found; otherwise null.</returns>
        public ServerConfiguration this[string serverConfigurationName]
        {
            get
            {
                // A null or empty name throws an ArgumentException without a message; only a name
                // with no match returns null.
                if (string.IsNullOrEmpty(serverConfigurationName))
                {
                    throw new ArgumentException();
                }

                // Scans in load order, so when names differ only in case the first entry wins; for
                // example, "Test" finds an entry named "TEST".
                foreach (ServerConfiguration serverConfiguration in this.Items)
                {
                    if (string.Compare(serverConfigurationName, serverConfiguration.Name, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return serverConfiguration;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Loads the contents of repositories.conf file to this instance.
        /// </summary>
        /// <param name="fileFullName">Path to file relative to the executing file's directory or an absolute path.</param>
        public void LoadFromFile(string fileFullName)
        {            
            // Cleared before parsing, so if the XML fails to load the collection ends up empty
            // instead of keeping earlier entries.
            this.Items.Clear();

			var xPathDoc = new XPathDocument(fileFullName);
            XPathNavigator nav = xPathDoc.CreateNavigator();
            XPathNodeIterator iter = nav.Select("/configuration/user_groups/user_group");
            while (iter.MoveNext())
            {
                XPathNavigator userGroup = iter.Current;
                ServerConfiguration serverConfiguration = new ServerConfiguration();

                // GetAttribute yields an empty string for a missing attribute, so Name may stay
                // empty, while the URLs below are turned into null.
                serverConfiguration.Name = userGroup.GetAttribute("name", string.Empty);

                serverConfiguration.AuthenticationUrl = userGroup.GetAttribute("nol", string.Empty);
                if (string.IsNullOrEmpty(serverConfiguration.AuthenticationUrl))
                {
                    serverConfiguration.AuthenticationUrl = null;
                }

                string authenticationNeeded = userGroup.GetAttribute("authentication_needed", string.Empty);
                // Only the exact value "1" counts as true; "true" or " 1" give false.
                serverConfiguration.AuthenticationRequired = !string.IsNullOrEmpty(authenticationNeeded) && "1" == authenticationNeeded;

                serverConfiguration.RepositoryUrl = userGroup.GetAttribute("posti", string.Empty);
                if (string.IsNullOrEmpty(serverConfiguration.RepositoryUrl))
                {
                    serverConfiguration.RepositoryUrl = null;
                }

                serverConfiguration.ReleaseNotesUrl = userGroup.GetAttribute("release_notes", string.Empty);
                if (string.IsNullOrEmpty(serverConfiguration.ReleaseNotesUrl))
                {
                    serverConfiguration.ReleaseNotesUrl = null;
                }

                // Added unconditionally and removed again when empty, so the RedirectUrl key
                // remains only with a non-empty value.
                serverConfiguration.Properties.Add("RedirectUrl", userGroup.GetAttribute("nol_access_redirect_url", string.Empty));
                if (string.IsNullOrEmpty(serverConfiguration.Properties["RedirectUrl"]))
                {
                    serverConfiguration.Properties.Remove("RedirectUrl");
                }

                string nolAccessEnabled = userGroup.GetAttribute("nol_access_enabled", string.Empty);
                bool isNolAccessEnabled = !string.IsNullOrEmpty(nolAccessEnabled) && "1" == nolAccessEnabled;

                // With authentication_needed="1", nol_access_enabled="1" gives Nol and any other
                // value gives BasicHttpAuthentication. Without authentication_needed="1", the
                // method is None whatever the second flag says.
                if (serverConfiguration.AuthenticationRequired)
                {
                    serverConfiguration.AuthenticationMethod = isNolAccessEnabled ? AuthenticationMethod.Nol : AuthenticationMethod.BasicHttpAuthentication;
                }
                else
                {
                    serverConfiguration.AuthenticationMethod = AuthenticationMethod.None;
                }

                // Unlike the other URLs, a missing service_breaks attribute stays an empty string
                // rather than null.
                serverConfiguration.ServiceBreakNotificationUrl = userGroup.GetAttribute("service_breaks", string.Empty);

                this.Items.Add(serverConfiguration);
            }
        }

        /// <summary>
        /// Loads the contents of one .config configuration file to this instance.
        /// </summary>
        /// <param name="directoryFullName">Directory where one or more .config configuration files are located.</param>
        public void LoadFromDirectory(string directoryFullName)
        {            
            // If a later file throws, the entries added before it remain.
            this.Items.Clear();

            DirectoryInfo directoryInfo = new DirectoryInfo(directoryFullName);
            // Only top-level files matching *.config are read, in the order GetFiles returns them.
            foreach (FileInfo configurationFile in directoryInfo.GetFiles("*.config"))
            {
                ServerConfiguration serverConfiguration = new ServerConfiguration(configurationFile.FullName);
                this.Items.Add(serverConfiguration);
            }
        }
    }
}
