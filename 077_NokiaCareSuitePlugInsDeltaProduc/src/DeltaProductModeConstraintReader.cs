/*
 * Turns a product mode constraint element from feature support configuration XML into a
 * DeltaProductModeConstraint. The exported public TryRead hands the call to the base class's
 * TryRead, and a shared instance is exposed through Instance. The protected override returns the
 * shared Unspecified constraint when there is no element or the parent is not specified. It fails
 * when the Type attribute is not a ConstraintType name, and otherwise collects the text of every
 * ProductMode element in the reader's namespace.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml;
using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;

namespace Nokia.CareSuite.PlugIns.DeltaProductModeConstraintExtension
{
    /// <summary>
    /// Reads product mode constraints.
    /// </summary>
    public sealed class DeltaProductModeConstraintReader : ExtensionReaderBase<DeltaProductModeConstraint>
    {
        private static readonly DeltaProductModeConstraintReader ReaderInstance =
            new DeltaProductModeConstraintReader();

        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaProductModeConstraintReader"/> class.
        /// </summary>
        public DeltaProductModeConstraintReader()
            : base("ProductModeConstraint", "urn:careconfiguration:featuresupport:productmode:1")
        {
        }

        /// <summary>
        /// Gets an instance of <see cref="DeltaProductModeConstraintReader"/>.
        /// </summary>
        public static DeltaProductModeConstraintReader Instance
        {
            get { return ReaderInstance; }
        }

        [Export("Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader.FeatureSupportConfigurationReader.ExtensionReader")]
        public new bool TryRead(Type extensionType, XmlElement xmlData, out object result)
        {
            return base.TryRead(extensionType, xmlData, out result);
        }

        protected override bool TryRead(XmlElement mediaConstraintNode, bool isParentSpecified,
            out DeltaProductModeConstraint result)
        {
            // A missing element or an unspecified parent still counts as a successful read, so
            // callers get a constraint that supports every mode.
            if (!isParentSpecified || mediaConstraintNode == null)
            {
                // The constraint has been not been specified
                result = DeltaProductModeConstraint.Unspecified;
                return true;
            }

            string typeString = mediaConstraintNode.GetAttribute("Type");

            ConstraintType type;
            try
            {
                // A missing attribute gives an empty string, which makes Enum.Parse throw, so the
                // read fails. Names are matched case-sensitively, and numeric strings are also
                // accepted.
                type = (ConstraintType)Enum.Parse(typeof(ConstraintType), typeString);
            }
            catch
            {
                result = null;
                return false;
            }

            // GetElementsByTagName searches all descendants, not only direct children, and matches
            // by local name within the reader's namespace.
            var productModesNodeList = mediaConstraintNode.GetElementsByTagName("ProductMode",
                this.ExtensionElementNamespace);

            var productModes = new List<string>();
            foreach (XmlNode productModeNode in productModesNodeList)
            {
                // Text is kept untrimmed; IsProductModeSupported later compares it ordinally,
                // ignoring case.
                productModes.Add(productModeNode.InnerText);
            }

            result = new DeltaProductModeConstraint(type, productModes);
            return true;
        }
    }
}
