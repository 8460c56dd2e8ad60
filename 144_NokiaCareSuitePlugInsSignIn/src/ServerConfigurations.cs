/*
 * Loads server configurations from an XML file into the repository collection, then reads the same
 * file again with XPath to find the default configuration. The default is the configuration whose
 * Name equals the default attribute of /configuration/user_groups, with the first configuration as
 * fallback. DefaultServerConfiguration stays null until LoadFromFile runs.
 */
namespace Nokia.CareSuite.PlugIns.SignIn
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Xml.XPath;
    using Nokia.FiRe.Repository;

    internal class ServerConfigurations
    {
        private readonly Nokia.FiRe.Repository.ServerConfigurations serverConfigurations;

        private readonly ISystemHelper systemHelper = new SystemHelper();

        internal ServerConfigurations(Nokia.FiRe.Repository.ServerConfigurations serverConfigurations, ISystemHelper systemHelper)
        {
            this.serverConfigurations = serverConfigurations;
            // The injected helper replaces the one from the field initializer and opens the file
            // for the XPath read.
            this.systemHelper = systemHelper;
        }

        public ServerConfiguration DefaultServerConfiguration { get; private set; }

        public void LoadFromFile(string fileFullName)
        {
            this.serverConfigurations.LoadFromFile(fileFullName);
            ReadOnlyCollection<ServerConfiguration> sc = this.serverConfigurations;

            string defaultServerConfiguration = null;
            XPathNodeIterator iterator;
            using (var reader = this.systemHelper.CreateTextReader(fileFullName))
            {
                iterator = new XPathDocument(reader).CreateNavigator().Select("/configuration/user_groups");
            }

            iterator.MoveNext();
            if (iterator.Current != null)
            {
                defaultServerConfiguration = iterator.Current.GetAttribute("default", string.Empty);
            }

            // A missing attribute or an unmatched name gives null here. For example, default="B"
            // with configurations A and B picks B, and no attribute picks A through the fallback
            // below. With no configurations at all, the result stays null.
            ServerConfiguration defaultConfiguration = sc.FirstOrDefault(item => item.Name == defaultServerConfiguration);
            if (defaultConfiguration == null && this.serverConfigurations.Count > 0)
            {
                defaultConfiguration = sc[0];
            }

            this.DefaultServerConfiguration = defaultConfiguration;
        }

        public ReadOnlyCollection<ServerConfiguration> GetServerConfigurations()
        {
            return this.serverConfigurations;
        }
    }
}
