namespace Nokia.Packages.VariantPackage.DataPackage20
{
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Variant package of Data Package 2.0: the variant packing list (VPL) file, an XML document
    /// rooted at VariantPackingList that lists the files of the package
    /// (/VariantPackingList/Variant/FileList/File with Name, FileSubType, Crc, ...). The file
    /// names it holds are relative to the folder of the VPL file.
    /// </summary>
    public class VariantPackage
    {
        /// <summary>
        /// The loaded packing list.
        /// </summary>
        private XmlDocument document;

        /// <summary>
        /// Gets the full path of the loaded VPL file.
        /// </summary>
        public string PackageFileName { get; private set; }

        /// <summary>
        /// Loads the packing list from the given VPL file.
        /// </summary>
        /// <param name="packageFileName">Path of the VPL file.</param>
        public void LoadPackage(string packageFileName)
        {
            var xmlDocument = new XmlDocument { XmlResolver = null };
            xmlDocument.Load(packageFileName);

            this.document = xmlDocument;
            this.PackageFileName = Path.GetFullPath(packageFileName);
        }

        /// <summary>
        /// Selects the first node that matches the XPath expression in the packing list.
        /// </summary>
        /// <param name="xpath">The XPath expression, e.g. /VariantPackingList/Variant/FileList/File[FileSubType='WindowsPhone']/Name.</param>
        /// <returns>The first matching node, or null if none matches.</returns>
        public XmlNode SelectNode(string xpath)
        {
            return this.document.SelectSingleNode(xpath);
        }
    }
}
