using System;
using System.ComponentModel.Composition;
using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;
using System.Xml;

namespace Nokia.CareSuite.PlugIns.ChannelAccessMethodExtension
{
    /// <summary>
    /// Reads the ChannelAccessMethod element in the given namespace and offers a shared instance
    /// through Instance.
    /// </summary>
    public sealed class ChannelAccessMethodReader : ExtensionReaderBase<ChannelAccessMethod>
    {
        private static readonly ChannelAccessMethodReader ReaderInstance = new ChannelAccessMethodReader();

        /// <summary>
        /// Initializes a new instance of the <see cref="ChannelAccessMethodReader"/> class.
        /// </summary>
        public ChannelAccessMethodReader()
            : base("ChannelAccessMethod", "urn:careconfiguration:productsupport:channelaccess:1")
        {
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static ChannelAccessMethodReader Instance
        {
            get { return ReaderInstance; }
        }

        /// <summary>
        /// Tries the read.
        /// </summary>
        /// <param name="extensionType">Type of the extension.</param>
        /// <param name="xmlData">The XML data.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        [Export("Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader.FeatureSupportConfigurationReader.ExtensionReader")]
        public new bool TryRead(Type extensionType, XmlElement xmlData, out object result)
        {
            return base.TryRead(extensionType, xmlData, out result);
        }

        /// <summary>
        /// Tries the read.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="isParentSpecified">if set to <c>true</c> [is parent specified].</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        protected override bool TryRead(XmlElement node, bool isParentSpecified, out ChannelAccessMethod result)
        {
            // An unspecified parent or a missing element is a valid absence, so this returns true
            // with Unspecified.
            if (!isParentSpecified || node == null)
            {
                result = ChannelAccessMethod.Unspecified;
                return true;
            }
            if (string.IsNullOrEmpty(node.InnerText))
            {
                result = ChannelAccessMethod.Unspecified;
                return true;
            }

            // The match is case-insensitive and uses the invariant culture, so "cdma" and "Cdma"
            // both give CDMA. Surrounding whitespace is not trimmed.
            if (string.Equals("CDMA", node.InnerText, StringComparison.InvariantCultureIgnoreCase))
            {
                result = new ChannelAccessMethod(ChannelAccessMethodType.CDMA);
                return true;
            }

            // An unknown value returns false, yet result is still set to Unspecified so callers
            // always get a usable value.
            result = ChannelAccessMethod.Unspecified;
            return false;
        }
    }
}
