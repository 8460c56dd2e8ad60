/*
 * Base for extension readers that each turn one named child element of a feature's XML into
 * settings of a single type TExtension. The public TryRead matches the ExtensionReader delegate
 * signature, so it can be added to the reader chain. It checks the requested type, finds the child
 * element and hands it to the subclass's TryRead. Any failure becomes false.
 */
using System;
using System.Xml;

namespace Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader
{
    public abstract class ExtensionReaderBase<TExtension>
    {
        private readonly string extensionElementName;
        private readonly string extensionElementNamespace;

        /// <summary>
        /// Subclass hook. extensionNode is null when the child element is missing or no parent was
        /// given, and isParentSpecified tells those two cases apart.
        /// </summary>
        protected abstract bool TryRead(XmlElement extensionNode, bool isParentSpecified, out TExtension result);

        protected ExtensionReaderBase(string extensionElementName, string extensionElementNamespace)
        {
            if (extensionElementName == null)
            {
                throw new ArgumentNullException("extensionElementName");
            }

            if (extensionElementNamespace == null)
            {
                throw new ArgumentNullException("extensionElementNamespace");
            }

            this.extensionElementName = extensionElementName;
            this.extensionElementNamespace = extensionElementNamespace;
        }

        protected string ExtensionElementName
        {
            get
            {
                return extensionElementName;
            }
        }

        protected string ExtensionElementNamespace
        {
            get
            {
                return extensionElementNamespace;
            }
        }

        public bool TryRead(Type extensionType, XmlElement xmlData, out object result)
        {
            // Only an exact type match is served. A request for a base or derived type returns
            // false so the next reader in the chain can try.
            if (extensionType.Equals(typeof(TExtension)) == false)
            {
                result = default(TExtension);
                return false;
            }

            XmlElement extensionNode = xmlData != null ? xmlData[extensionElementName, extensionElementNamespace] : null;
            bool isParentSpecified = xmlData != null;

            try
            {
                TExtension extensionResult;
                if (this.TryRead(extensionNode, isParentSpecified, out extensionResult))
                {
                    result = extensionResult;
                    return true;
                }
                else
                {
                    result = default(TExtension);
                    return false;
                }
            }
            catch
            {
                result = default(TExtension);
                return false;
            }
        }
    }
}
