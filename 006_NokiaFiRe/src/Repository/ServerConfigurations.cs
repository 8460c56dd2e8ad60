namespace Nokia.FiRe.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Xml;
    using System.Xml.XPath;

    /// <summary>
    /// The server configurations class containing a list of pre-defined server configurations and a way of accessing them.
    /// </summary>
    public class ServerConfigurations : ReadOnlyCollection<ServerConfiguration>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConfigurations"/> class.
        /// </summary>
        public ServerConfigurations()
            : base(new List<ServerConfiguration>())
        {
        }

        /// <summary>
        /// Gets the server configuration with the specified name.
        /// </summary>
        /// <value>
        /// Server configuration with specified name or null if it does not exist.
        /// </value>
        /// <param name="serverConfigurationName">Name of the server configuration.</param>
        public ServerConfiguration this[string serverConfigurationName]
        {
            get
            {
                if (string.IsNullOrEmpty(serverConfigurationName))
                {
                    throw new ArgumentException();
                }

                foreach (var serverConfiguration in this.Items)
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
        /// Clears this collection and loads the pre-defined server configurations contained in the files in the specified directory.
        /// </summary>
        /// <param name="directoryFullName">Full name of the directory.</param>
        public void LoadFromDirectory(string directoryFullName)
        {
            this.Items.Clear();
            var directoryInfo = new DirectoryInfo(directoryFullName);
            foreach (var fi in directoryInfo.GetFiles("*.config"))
            {
                var serverConfiguration = new ServerConfiguration(fi.FullName);

                this.Items.Add(serverConfiguration);
            }
        }

        /// <summary>
        /// Clears this collection and loads the pre-defined server configurations contained in the specified file.
        /// </summary>
        /// <param name="fileFullName">Full name of the file.</param>
        public void LoadFromFile(string fileFullName)
        {
            this.Items.Clear();

            XPathDocument xpathDocument;
            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
            using (var reader = XmlReader.Create(fileFullName, readerSettings))
            {
                xpathDocument = new XPathDocument(reader);
            }

            var navigator = xpathDocument.CreateNavigator();
            var iterator = navigator.Select("/configuration/user_groups/user_group");
            while (iterator.MoveNext())
            {
                var ugroup = iterator.Current;
                var s = new ServerConfiguration();

                s.Name = ugroup.GetAttribute("name", string.Empty);
                s.AuthenticationUrl = ugroup.GetAttribute("nol", string.Empty);
                if (string.IsNullOrEmpty(s.AuthenticationUrl))
                {
                    s.AuthenticationUrl = null;
                }

                var nolenab = ugroup.GetAttribute("authentication_needed", string.Empty);
                s.AuthenticationRequired = !string.IsNullOrEmpty(nolenab) && "1" == nolenab;

                s.RepositoryUrl = ugroup.GetAttribute("posti", string.Empty);
                if (string.IsNullOrEmpty(s.RepositoryUrl))
                {
                    s.RepositoryUrl = null;
                }

                s.ReleaseNotesUrl = ugroup.GetAttribute("release_notes", string.Empty);
                if (string.IsNullOrEmpty(s.ReleaseNotesUrl))
                {
                    s.ReleaseNotesUrl = null;
                }

                s.Properties.Add("RedirectUrl", ugroup.GetAttribute("nol_access_redirect_url", string.Empty));
                if (string.IsNullOrEmpty(s.Properties["RedirectUrl"]))
                {
                    s.Properties.Remove("RedirectUrl");
                }

                var nolaccenab = ugroup.GetAttribute("nol_access_enabled", string.Empty);
                var customAuthentication = !string.IsNullOrEmpty(nolaccenab) && "1" == nolaccenab;

                if (s.AuthenticationRequired)
                {
                    s.AuthenticationMethod = customAuthentication ? AuthenticationMethod.Nol : AuthenticationMethod.WebSso;
                }
                else
                {
                    s.AuthenticationMethod = AuthenticationMethod.None;
                }

                s.ServiceBreakNotificationUrl = ugroup.GetAttribute("service_breaks", string.Empty);

                this.Items.Add(s);
            }
        }
    }
}
