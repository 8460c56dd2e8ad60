/*
 * Turns the ProductModeConstraint extension element of a feature support configuration into a
 * PelravikProductModeConstraint. The exported TryRead is the entry point found through
 * composition, and it passes the call on to the base reader. The protected override maps the
 * element's Type attribute and its ProductMode descendants to a constraint. A missing element or
 * an unspecified parent gives the shared Unspecified constraint and counts as a successful read.
 */
namespace Nokia.CareSuite.PlugIns.PelravikProductModeConstraintExtension
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml;
    using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;

    public sealed class PelravikProductModeConstraintReader : ExtensionReaderBase<PelravikProductModeConstraint>
    {
        private static readonly PelravikProductModeConstraintReader ReaderInstance = new PelravikProductModeConstraintReader();

        public PelravikProductModeConstraintReader()
            : base("ProductModeConstraint", "urn:careconfiguration:featuresupport:productmode:1")
        {
        }

        public static PelravikProductModeConstraintReader Instance
        {
            get { return ReaderInstance; }
        }

        /// <summary>
        /// The export uses a string contract name, so an importer that asks for that name finds
        /// this method.
        /// </summary>
        [Export("Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader.FeatureSupportConfigurationReader.ExtensionReader")]
        public bool TryRead(System.Type extensionType, XmlElement xmlData, out object result)
        {
            return base.TryRead(extensionType, xmlData, out result);
        }

        protected override bool TryRead(XmlElement mediaConstraintNode, bool isParentSpecified, out PelravikProductModeConstraint result)
        {
            // Returns success here so that an absent element means no restriction rather than a
            // failed read.
            if (!isParentSpecified || mediaConstraintNode == null)
            {
                result = PelravikProductModeConstraint.Unspecified;
                return true;
            }

            string constraintType = mediaConstraintNode.GetAttribute("Type");
            ConstraintType type;
            try
            {
                // Enum.Parse matches case here, and numeric text such as "2" parses to Deny. A
                // missing or unknown Type value throws, and the catch reports it as a failed read
                // with a null result.
                type = (ConstraintType)System.Enum.Parse(typeof(ConstraintType), constraintType);
            }
            catch
            {
                result = null;
                return false;
            }

            // Searches all descendants, not only direct children, for the local name ProductMode
            // in the extension's own namespace.
            XmlNodeList productModeNodeList = mediaConstraintNode.GetElementsByTagName("ProductMode", this.ExtensionElementNamespace);

            List<string> productModes = new List<string>();
            foreach (XmlNode productModeNode in productModeNodeList)
            {
                // InnerText is used as it stands, without trimming, so surrounding whitespace
                // becomes part of the mode name and prevents a match.
                productModes.Add(productModeNode.InnerText);
            }

            result = new PelravikProductModeConstraint(type, productModes);
            return true;
        }
    }
}
