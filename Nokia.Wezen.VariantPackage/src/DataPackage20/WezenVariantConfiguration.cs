/*
 * Reads the variant packing list (VPL, an XML file) of a Wezen data package. Initialize loads the
 * file; SelectNodes queries it, for example for the names of the package's Esco image files.
 */
using System;
using System.Xml;

namespace Nokia.Wezen.VariantPackage.DataPackage20
{
    /// <summary>
    /// Variant configuration read from a VPL file.
    /// </summary>
    public sealed class WezenVariantConfiguration : IWezenVariantConfiguration
    {
        private readonly string vplFile;
        private XmlDocument document;

        private WezenVariantConfiguration(string vplFile)
        {
            this.vplFile = vplFile;
        }

        /// <summary>
        /// Gets the path of the VPL file.
        /// </summary>
        public string VplFile
        {
            get { return this.vplFile; }
        }

        /// <summary>
        /// Creates the variant configuration of the given VPL file.
        /// </summary>
        /// <param name="vplFile">Path of the VPL file.</param>
        /// <returns>The variant configuration; Initialize loads the file.</returns>
        public static IWezenVariantConfiguration CreateInstance(string vplFile)
        {
            if (string.IsNullOrEmpty(vplFile))
            {
                throw new ArgumentNullException("vplFile");
            }

            return new WezenVariantConfiguration(vplFile);
        }

        /// <summary>
        /// Loads the VPL file.
        /// </summary>
        public void Initialize()
        {
            var loaded = new XmlDocument();
            loaded.Load(this.vplFile);
            this.document = loaded;
        }

        /// <summary>
        /// Selects the nodes of the VPL that match an XPath expression.
        /// </summary>
        /// <param name="xpath">The XPath expression.</param>
        /// <returns>The matching nodes.</returns>
        public XmlNodeList SelectNodes(string xpath)
        {
            if (this.document == null)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            return this.document.SelectNodes(xpath);
        }

        /// <summary>
        /// Drops the loaded VPL.
        /// </summary>
        public void Release()
        {
            this.document = null;
        }
    }
}
