namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.XPath;

    using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Properties;

    /// <summary>
    /// <placeholder>
    /// Provides factories information.
    /// </placeholder>
    /// </summary>
    internal sealed class FactoriesInformationProvider
    {
        /// <summary>
        /// <placeholder>
        /// Mapping between factory ID and factory friendly names.
        /// </placeholder>
        /// </summary>
        private static readonly IDictionary<string, FactoryNames> FactoryFriendlyNames;

        /// <summary>
        /// <placeholder>
        /// Initializes static members of the <see cref="FactoriesInformationProvider"/> class.
        /// </placeholder>
        /// </summary>
        static FactoriesInformationProvider()
        {
            // Runs once per AppDomain. Malformed resource XML or a Factory node lacking any of the
            // five child elements throws here and makes the type unusable.
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(Resources.FactoriesFriendlyNames);
            XPathNavigator navigator = xmlDocument.CreateNavigator();
            XPathNodeIterator iterator = navigator.Select("/Factories/Factory");
            FactoryFriendlyNames = new Dictionary<string, FactoryNames>(iterator.Count);
            FactoryNames names;
            foreach (XPathNavigator node in iterator)
            {
                names = new FactoryNames(node.SelectSingleNode("Name").Value, node.SelectSingleNode("NameFrench").Value, node.SelectSingleNode("NameSpanish").Value, node.SelectSingleNode("NameBrazilian").Value);
                // The indexer assignment means that a duplicate Id keeps the last entry instead of
                // throwing.
                FactoryFriendlyNames[node.SelectSingleNode("Id").Value] = names;
            }
        }

        /// <summary>
        /// <placeholder>
        /// Gets or sets the type label composer.
        /// </placeholder>
        /// </summary>
        public ITypeLabelComposer TypeLabelComposer { get; set; }

        /// <summary>
        /// <placeholder>
        /// Gets the list factories information.
        /// </placeholder>
        /// </summary>
        /// <param name="picturePath">Picture template path.</param>
        /// <param name="configurationFilePath">Configuration file path.</param>
        /// <returns>List of factories.</returns>
        internal IDictionary<FactoryInfo, ICollection<FactoryInfo>> GetFactoriesInformation(string picturePath, string configurationFilePath)
        {
            // TypeLabelComposer must be set before this call. Both paths are set on it before
            // factories are queried, because the queries depend on them.
            IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories = new Dictionary<FactoryInfo, ICollection<FactoryInfo>>();
            this.TypeLabelComposer.SetTemplateImagePath(picturePath);
            this.TypeLabelComposer.SetConfigurationPath(configurationFilePath);
            List<string> factoryIds = this.TypeLabelComposer.GetFactories();
            List<FactoryInfo> factoryInfos = this.GetFactoryInfos(factoryIds);
            foreach (FactoryInfo factory in factoryInfos)
            {
                List<string> sourceFactoryIds = this.TypeLabelComposer.GetSourceFactories(factory.FactoryId);
                List<FactoryInfo> sourceFactoryInfos = this.GetFactoryInfos(sourceFactoryIds);
                // Add throws on a duplicate key, but FactoryInfo uses reference equality, so each
                // new instance is distinct.
                factories.Add(factory, sourceFactoryInfos);
            }

            return factories;
        }

        /// <summary>
        /// <placeholder>
        /// Gets the factory info collection.
        /// </placeholder>
        /// </summary>
        /// <param name="ids">Factory IDs.</param>
        /// <returns>List of factories.</returns>
        private List<FactoryInfo> GetFactoryInfos(List<string> ids)
        {
            // Mutates the passed list by removing null and empty IDs.
            List<FactoryInfo> factories = new List<FactoryInfo>();
            if (ids == null || ids.TrueForAll(string.IsNullOrEmpty))
            {
                // A null or empty list yields a single "Default" entry with IsDefault false. The
                // resource must define "Default", or this throws KeyNotFoundException.
                FactoryNames factoryNames = FactoryFriendlyNames["Default"];
                FactoryInfo info = new FactoryInfo("Default", factoryNames.Name, factoryNames.NameFrench, factoryNames.NameSpanish, factoryNames.NameBrazilian, false);
                factories.Add(info);
            }
            else
            {
                ids.RemoveAll(string.IsNullOrEmpty);
                ICollection<string> collection;
                // "Default" expands to every known factory except "Default" itself. Only the IDs
                // listed explicitly are flagged IsDefault.
                if (ids.Contains("Default"))
                {
                    collection = new List<string>(FactoryFriendlyNames.Keys);
                    collection.Remove("Default");
                }
                else
                {
                    collection = ids;
                }

                FactoryNames factoryNames;
                FactoryInfo info;
                foreach (string id in collection)
                {
                    // An ID absent from the friendly-names resource throws KeyNotFoundException.
                    factoryNames = FactoryFriendlyNames[id];
                    info = new FactoryInfo(id, factoryNames.Name, factoryNames.NameFrench, factoryNames.NameSpanish, factoryNames.NameBrazilian, ids.Contains(id));
                    factories.Add(info);
                }
            }

            return factories;
        }

        /// <summary>
        /// <placeholder>
        /// Contains friendly names related to factory.
        /// </placeholder>
        /// </summary>
        public class FactoryNames
        {
            /// <summary>
            /// <placeholder>
            /// Initializes a new instance of the <see cref="FactoryNames"/> class.
            /// </placeholder>
            /// </summary>
            /// <param name="name">Factory English name.</param>
            /// <param name="nameFrench">Factory French name.</param>
            /// <param name="nameSpanish">Factory Spanish name.</param>
            /// <param name="nameBrazilian">Factory Brazilian name.</param>
            public FactoryNames(string name, string nameFrench, string nameSpanish, string nameBrazilian)
            {
                this.Name = name;
                this.NameFrench = nameFrench;
                this.NameSpanish = nameSpanish;
                this.NameBrazilian = nameBrazilian;
            }

            /// <summary>
            /// <placeholder>
            /// Gets the English name.
            /// </placeholder>
            /// </summary>
            public string Name { get; private set; }
            
            /// <summary>
            /// <placeholder>
            /// Gets the French name.
            /// </placeholder>
            /// </summary>
            public string NameFrench { get; private set; }
            
            /// <summary>
            /// <placeholder>
            /// Gets the Spanish name.
            /// </placeholder>
            /// </summary>
            public string NameSpanish { get; private set; }
            
            /// <summary>
            /// <placeholder>
            /// Gets the Brazilian name.
            /// </placeholder>
            /// </summary>
            public string NameBrazilian { get; private set; }
        }
    }
}
