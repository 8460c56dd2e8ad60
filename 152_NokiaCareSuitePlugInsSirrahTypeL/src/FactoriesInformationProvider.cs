/*
 * Maps factory ids reported by an ITypeLabelComposer to FactoryInfo objects that carry localized
 * friendly names. The name table is read once, in the static constructor, from an embedded XML
 * resource and is shared by all instances. GetFactoriesInformation first hands the image and
 * configuration paths to the composer. It then asks for the factories and, for each one, its
 * source factories, and GetFactoryInfos resolves both id lists. TypeLabelComposer must be set
 * before that call.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    internal sealed class FactoriesInformationProvider
    {   
        #region Static area
        private static readonly IDictionary <string, FactoryNames> FactoryFriendlyNames;

        public class FactoryNames
        {
            public string Name { get; private set; }
            public string NameFrench { get; private set; }
            public string NameSpanish { get; private set; }
            public string NameBrazilian { get; private set; }
            
            public FactoryNames(string name, string nameFrench, string nameSpanish, string nameBrazilian)
            {
                Name = name;
                NameFrench = nameFrench;
                NameSpanish = nameSpanish;
                NameBrazilian = nameBrazilian;
            }
        }

        /// <summary>
        /// Each /Factories/Factory node needs Id, Name, NameFrench, NameSpanish and NameBrazilian
        /// children. If one is absent, SelectSingleNode returns null and the type fails to
        /// initialize. A repeated Id keeps the last entry.
        /// </summary>
        static FactoriesInformationProvider()
        {
            var document = new XmlDocument();
            document.LoadXml(Properties.Resources.FactoriesFriendlyNames);
            
            var xpathNavigator = document.CreateNavigator();
            var factoryNodes = xpathNavigator.Select("/Factories/Factory");

            FactoryFriendlyNames = new Dictionary<string, FactoryNames>(factoryNodes.Count);

            foreach (XPathNavigator factoryNode in factoryNodes)
            {
                var name = new FactoryNames(
                    factoryNode.SelectSingleNode("Name").Value, 
                    factoryNode.SelectSingleNode("NameFrench").Value,
                    factoryNode.SelectSingleNode("NameSpanish").Value,
                    factoryNode.SelectSingleNode("NameBrazilian").Value
                    );

                FactoryFriendlyNames[factoryNode.SelectSingleNode("Id").Value] = name;
            }
        }
        #endregion
        
        public ITypeLabelComposer TypeLabelComposer { get; set; }

        internal IDictionary<FactoryInfo, ICollection<FactoryInfo>> GetFactoriesInformation(string picturePath, string configurationFilePath)
        {
            // Keys are FactoryInfo instances compared by reference, because FactoryInfo does not
            // override equality.
            var factoriesInformation = new Dictionary<FactoryInfo, ICollection<FactoryInfo>>();
            
            TypeLabelComposer.SetTemplateImagePath(picturePath);
            TypeLabelComposer.SetConfigurationPath(configurationFilePath);
            
            var factoryIds = TypeLabelComposer.GetFactories();
            var factoryInfos = GetFactoryInfos(factoryIds);
            
            foreach (var info in factoryInfos)
            {
                var sourceFactoryIds = TypeLabelComposer.GetSourceFactories(info.FactoryId);
                var sourceFactoryInfos = GetFactoryInfos(sourceFactoryIds);
                factoriesInformation.Add(info, sourceFactoryInfos);
            }
            
            return factoriesInformation;
        }

        /// <summary>
        /// Every id must be in the name table, or the lookup throws KeyNotFoundException, and the
        /// table must hold a "Default" entry.
        /// </summary>
        private List<FactoryInfo> GetFactoryInfos(List<string> ids)
        {
            var factoryInfos = new List<FactoryInfo>();

            // A null list, an empty list or a list of only empty strings yields one "Default"
            // entry flagged false.
            if (ids == null || ids.TrueForAll(string.IsNullOrEmpty))
            {
                var factoryNames = FactoryFriendlyNames["Default"];
                var info = new FactoryInfo("Default", factoryNames.Name, factoryNames.NameFrench, factoryNames.NameSpanish, factoryNames.NameBrazilian, false);
                factoryInfos.Add(info);
            }
            else
            {
                // Empty ids are removed from the caller's own list, so the list the composer
                // returned is changed.
                ids.RemoveAll(string.IsNullOrEmpty);

                ICollection<string> allFactories;

                // "Default" expands to every known factory except itself, each flagged by whether
                // it was listed explicitly. For example, ids [Default, B] with table ids Default,
                // A and B give A false and B true. Without "Default", each listed id comes back
                // flagged true.
                if (ids.Contains("Default"))
                {
                    allFactories = new List<string>(FactoryFriendlyNames.Keys);
                    allFactories.Remove("Default");
                }
                else
                {
                    allFactories = ids;
                }

                foreach (var sourceFactoryId in allFactories)
                {
                    var factoryName = FactoryFriendlyNames[sourceFactoryId];
                    var factoryInfo = new FactoryInfo(sourceFactoryId, factoryName.Name, factoryName.NameFrench, factoryName.NameSpanish, factoryName.NameBrazilian, ids.Contains(sourceFactoryId));
                    factoryInfos.Add(factoryInfo);
                }
            }

            return factoryInfos;
        }
    }
}
