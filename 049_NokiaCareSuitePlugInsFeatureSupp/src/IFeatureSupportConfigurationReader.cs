/*
 * Contract for turning an XML stream into a feature configuration, and the delegate shape that
 * extension readers must match to join the chain.
 */
using System;
using System.IO;
using System.Xml;

namespace Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader
{
    public delegate bool ExtensionReader(Type resultType, XmlElement xmlData, out object result);

    public interface IFeatureSupportConfigurationReader
    {
        IFeatureSupportConfiguration Read(Stream stream);

        void AddExtensionReader(ExtensionReader extensionReader);
    }
}
