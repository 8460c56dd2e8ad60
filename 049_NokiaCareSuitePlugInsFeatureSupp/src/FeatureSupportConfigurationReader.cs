/*
 * Parses a feature-support XML stream into a configuration and links each feature to a shared
 * chain of extension readers. Read loads the whole document, walks the Feature elements under
 * SupportedFeatures and builds one info per feature. Each info gets a provider that, when asked
 * for a type, tries the registered readers in order on that feature's element. Readers come from
 * MEF composition or from AddExtensionReader.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Xml;

namespace Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader
{
    [Export(typeof(IFeatureSupportConfigurationReader))]
    public sealed class FeatureSupportConfigurationReader : IFeatureSupportConfigurationReader
    {
        public const string FeatureSupportNamespace = "urn:careconfiguration:featuresupport:1";

        /// <summary>
        /// MEF fills this with the ExtensionReader exports under this contract name. The
        /// initializer keeps the list usable when no composition runs.
        /// </summary>
        [ImportMany("Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader.FeatureSupportConfigurationReader.ExtensionReader")]
        private List<ExtensionReader> extensionReaders = new List<ExtensionReader>();

        public IFeatureSupportConfiguration Read(Stream stream)
        {
            using (XmlReader reader = XmlReader.Create(stream))
            {
                XmlDocument document = new XmlDocument();
                document.Load(reader);

                // The root, SupportedFeatures, and each Feature's Name and Implementation must
                // exist in FeatureSupportNamespace. The indexers return null for absent elements
                // or elements in another namespace.
                XmlElement root = document["FeatureSupportConfiguration", FeatureSupportNamespace];
                XmlElement supportedFeaturesNode = root["SupportedFeatures", FeatureSupportNamespace];
                // GetElementsByTagName matches Feature elements at any depth below
                // SupportedFeatures, not only direct children.
                XmlNodeList supportedFeatureNodes = supportedFeaturesNode.GetElementsByTagName("Feature", FeatureSupportNamespace);
                // The query is lazy. The FeatureSupportConfiguration constructor enumerates it, so
                // each Feature is parsed exactly once.
                IEnumerable<IFeatureSupportInfo> features = supportedFeatureNodes.Cast<XmlElement>().Select(featureNode => ReadFeatureSupport(featureNode));

                return new FeatureSupportConfiguration(features);
            }
        }

        public void AddExtensionReader(ExtensionReader extensionReader)
        {
            this.extensionReaders.Add(extensionReader);
        }

        internal ReadOnlyCollection<ExtensionReader> GetExtensionReaders()
        {
            // Returns a snapshot copy, so later additions do not appear in it.
            return Array.AsReadOnly(this.extensionReaders.ToArray());
        }

        private IFeatureSupportInfo ReadFeatureSupport(XmlElement featureNode)
        {
            XmlElement nameNode = featureNode["Name", FeatureSupportNamespace];
            XmlElement implementationNode = featureNode["Implementation", FeatureSupportNamespace];

            string name = nameNode.InnerText;
            string implementation = implementationNode.InnerText;
            ExtensionProvider<object, Type> extensionReader = CreateFeatureSupportExtensionProvider(featureNode);

            // Every listed feature is marked supported, so being present in the file is what
            // support means.
            return new FeatureSupportInfo(true, name, implementation, extensionReader);
        }

        private ExtensionProvider<object, Type> CreateFeatureSupportExtensionProvider(XmlElement featureNode)
        {
            return new ExtensionProvider<object, Type>(extensionType =>
                {
                    // The list is read when the provider is called, not when it is built, so
                    // readers added after Read are also consulted. The first reader that returns
                    // true wins.
                    foreach (var readExtension in this.extensionReaders)
                    {
                        object result;
                        if (readExtension(extensionType, featureNode, out result))
                        {
                            return result;
                        }
                    }

                    throw new InvalidOperationException("Could not find suitable reader for the specified extension type.");
                });
        }
    }
}
