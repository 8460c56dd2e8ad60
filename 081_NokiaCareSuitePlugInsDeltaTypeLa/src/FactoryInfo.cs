/*
 * Builds, for each factory the type-label composer reports, the list of factories it takes labels
 * from, with localized names attached by id. The names are read once, in the static constructor,
 * from an embedded XML resource into a dictionary keyed by id. GetFactoriesInformation first
 * points the composer at the template image and the configuration file. It then turns each list of
 * factory ids into FactoryInfo objects through GetFactoryInfos, which expands the special
 * "Default" id and falls back to a single default entry when no ids are given.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

using Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Properties;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    internal sealed class FactoriesInformationProvider
    {
        /// <summary>
        /// Shared by all instances and filled only by the static constructor; keyed by each Factory
        /// node's Id, including the "Default" key that GetFactoryInfos looks up.
        /// </summary>
        private static readonly IDictionary<string, FactoryNames> FactoryFriendlyNames;

        static FactoriesInformationProvider()
        {
            XmlDocument factoriesInformationDocument = new XmlDocument();
            // A null resolver keeps the parser from fetching any external DTD or entity the
            // document refers to.
            factoriesInformationDocument.XmlResolver = null;
            factoriesInformationDocument.LoadXml(Resources.FactoriesFriendlyNames);
            XPathNavigator factoriesInformationNavigator = factoriesInformationDocument.CreateNavigator();
            XPathNodeIterator factoryNodes = factoriesInformationNavigator.Select("/Factories/Factory");

            FactoryFriendlyNames = new Dictionary<string, FactoryNames>(factoryNodes.Count);

            // Every Factory node needs Id and the four name children; a missing one makes
            // SelectSingleNode return null, the Value access throws and the type fails to
            // initialize. A repeated Id overwrites the earlier entry.
            foreach (XPathNavigator factoryNode in factoryNodes)
            {
                FactoryNames factoryInformation = new FactoryNames(
                    factoryNode.SelectSingleNode("Name").Value,
                    factoryNode.SelectSingleNode("NameFrench").Value,
                    factoryNode.SelectSingleNode("NameSpanish").Value,
                    factoryNode.SelectSingleNode("NameBrazilian").Value);

                FactoryFriendlyNames[factoryNode.SelectSingleNode("Id").Value] = factoryInformation;
            }
        }
        
        /// <summary>
        /// Must be assigned before GetFactoriesInformation runs, which uses it without a null
        /// check.
        /// </summary>
        public ITypeLabelComposer TypeLabelComposer { get; set; }

        internal IDictionary<FactoryInfo, ICollection<FactoryInfo>> GetFactoriesInformation(string picturePath, string configurationFilePath)
        {
            IDictionary<FactoryInfo, ICollection<FactoryInfo>> factoriesInformation = new Dictionary<FactoryInfo, ICollection<FactoryInfo>>();

            // Both paths are set before any query, then the composer is asked for the factories
            // and, for each one, its source factories.
            TypeLabelComposer.SetTemplateImagePath(picturePath);
            TypeLabelComposer.SetConfigurationPath(configurationFilePath);

            List<string> factories = TypeLabelComposer.GetFactories();
            List<FactoryInfo> factoryInfos = GetFactoryInfos(factories);

            // FactoryInfo does not override equality, so every new instance is a separate
            // dictionary key, even when two entries share an id.
            foreach (FactoryInfo factory in factoryInfos)
            {
                List<string> sourceFactories = TypeLabelComposer.GetSourceFactories(factory.FactoryId);
                List<FactoryInfo> sourceFactoryInfos = GetFactoryInfos(sourceFactories);
                factoriesInformation.Add(factory, sourceFactoryInfos);
            }

            return factoriesInformation;
        }

        private List<FactoryInfo> GetFactoryInfos(List<string> ids)
        {
            List<FactoryInfo> factories = new List<FactoryInfo>();

            // A null list, an empty list (All returns true for no elements) or a list holding only
            // null or empty strings yields one "Default" entry with IsDefault false.
            if (ids == null || ids.All(string.IsNullOrEmpty))
            {
                FactoryNames defaultFactoryNames = FactoryFriendlyNames["Default"];
                FactoryInfo defaultFactory = new FactoryInfo(
                    "Default",
                    defaultFactoryNames.Name,
                    defaultFactoryNames.NameFrench,
                    defaultFactoryNames.NameSpanish,
                    defaultFactoryNames.NameBrazilian,
                    false);

                factories.Add(defaultFactory);
            }
            else
            {
                // Removes the empty ids from the caller's own list, not from a copy.
                ids.RemoveAll(string.IsNullOrEmpty);

                ICollection<string> factoryIds;
                // When "Default" is present, the result holds every known factory except
                // "Default", each flagged IsDefault only if its id was also in the input: for
                // input ["Default", "A"] and known ids A, B and Default, the result is A (true)
                // and B (false). Without "Default", the input ids are used as given and all are
                // flagged true.
                if (ids.Contains("Default"))
                {
                    factoryIds = new List<string>(FactoryFriendlyNames.Keys);
                    factoryIds.Remove("Default");
                }
                else
                {
                    factoryIds = ids;
                }

                foreach (string id in factoryIds)
                {
                    // An id that is missing from the resource makes the indexer throw
                    // KeyNotFoundException.
                    FactoryNames factoryNames = FactoryFriendlyNames[id];
                    FactoryInfo factory = new FactoryInfo(
                        id,
                        factoryNames.Name,
                        factoryNames.NameFrench,
                        factoryNames.NameSpanish,
                        factoryNames.NameBrazilian,
                        ids.Contains(id));

                    factories.Add(factory);
                }
            }

            return factories;
        }
        
        /// <summary>
        /// Holds the four localized names of one factory as read from the resource.
        /// </summary>
        public class FactoryNames
        {
            public FactoryNames(string name, string nameFrench, string nameSpanish, string nameBrazilian)
            {
                this.Name = name;
                this.NameFrench = nameFrench;
                this.NameSpanish = nameSpanish;
                this.NameBrazilian = nameBrazilian;
            }

            public string Name { get; private set; }
            public string NameFrench { get; private set; }
            public string NameSpanish { get; private set; }
            public string NameBrazilian { get; private set; }
        }
    }

    /// <summary>
    /// One factory's id, its names in four languages, and the IsDefault flag set by
    /// GetFactoryInfos.
    /// </summary>
    public class FactoryInfo
    {
        public FactoryInfo(string factoryId, string friendlyName, string friendlyNameFrench, string friendlyNameSpanish, string friendlyNameBrazilian, bool isDefault)
        {
            FactoryId = factoryId;
            FriendlyName = friendlyName;
            FriendlyNameFrench = friendlyNameFrench;
            FriendlyNameSpanish = friendlyNameSpanish;
            FriendlyNameBrazilian = friendlyNameBrazilian;
            IsDefault = isDefault;
        }

        public string FactoryId { get; private set; }
        public string FriendlyName { get; private set; }
        public string FriendlyNameFrench { get; private set; }
        public string FriendlyNameSpanish { get; private set; }
        public string FriendlyNameBrazilian { get; private set; }

        public bool IsDefault { get; private set; }

        /// <summary>
        /// The base FriendlyName followed by the id in parentheses, for example "Plant (F1)" for
        /// FriendlyName "Plant" and FactoryId "F1"; the localized names are not used.
        /// </summary>
        public string DisplayFormat
        {
            get
            {
                return string.Format(
                    CultureInfo.CurrentCulture,
                    "{0} ({1})",
                    FriendlyName,
                    FactoryId);
            }
        }
    }
}
