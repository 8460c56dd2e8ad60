namespace Nokia.CareSuite.PlugIns.SirrahProductModeConstraintExtension
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;

    using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;

    /// <summary>
    /// Reads the Product Mode constraint.
    /// </summary>
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1600:ElementsMustBeDocumented",
        Justification = "This is an extension, inline documentation not required.")]
    public sealed class SirrahProductModeConstraintReader : ExtensionReaderBase<SirrahProductModeConstraint>
    {
        /// <summary>
        /// The reader instance.
        /// </summary>
        private static readonly SirrahProductModeConstraintReader ReaderInstance = new SirrahProductModeConstraintReader();

        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahProductModeConstraintReader"/> class.
        /// </summary>
        public SirrahProductModeConstraintReader()
            : base("ProductModeConstraint", "urn:careconfiguration:featuresupport:productmode:1")
        {
        }

        /// <summary>
        /// Gets the reader instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static SirrahProductModeConstraintReader Instance
        {
            get { return ReaderInstance; }
        }

        /// <inheritdoc cref="ExtensionReaderBase{TExtenstion}.TryRead(Type, XmlElement, out object)"/>
        [Export("Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader.FeatureSupportConfigurationReader.ExtensionReader")]
        public new bool TryRead(Type extensionType, XmlElement xmlData, out object result)
        {
            return base.TryRead(extensionType, xmlData, out result);
        }

        /// <summary>
        /// Method called to read element content.
        /// </summary>
        /// <param name="mediaConstraintNode">Node that contains product mode constraint element.</param>
        /// <param name="isParentSpecified">Flag indicating if containing element is specified.</param>
        /// <param name="result">Output value representing content inside product mode constraint element.</param>
        /// <returns>
        /// True if element was read successfully, false otherwise.
        /// </returns>
        protected override bool TryRead(
            XmlElement mediaConstraintNode, bool isParentSpecified, out SirrahProductModeConstraint result)
        {
            // A missing element or an unspecified parent is a successful read that yields the
            // shared Unspecified constraint, not a failure.
            if (!isParentSpecified || mediaConstraintNode == null)
            {
                result = SirrahProductModeConstraint.Unspecified;
                return true;
            }

            string constraintTypeStringValue = mediaConstraintNode.GetAttribute("Type");
            ConstraintType constraintTypeValue;
            try
            {
                // Enum.Parse is case-sensitive here and also accepts numeric text, so "allow"
                // fails while "1" parses as Allow. A missing Type attribute gives an empty string,
                // which throws and is reported as a failed read.
                constraintTypeValue = (ConstraintType)Enum.Parse(typeof(ConstraintType), constraintTypeStringValue);
            }
            catch
            {
                // Any parse failure returns false with a null result, so callers must check the
                // return value before using the result.
                result = null;
                return false;
            }

            // GetElementsByTagName matches descendants at any depth, and only those in the
            // extension namespace.
            XmlNodeList productModeNodeList = mediaConstraintNode.GetElementsByTagName(
                "ProductMode", this.ExtensionElementNamespace);
            var productModesList = new List<string>();
            foreach (XmlNode productModeNode in productModeNodeList)
            {
                // InnerText is kept as it is, with no trimming, so surrounding whitespace in the
                // configuration stops a mode from matching.
                productModesList.Add(productModeNode.InnerText);
            }

            result = new SirrahProductModeConstraint(constraintTypeValue, productModesList);
            return true;
        }
    }
}
