/*
 * Parses a local variant package list (VPL): the XML file that lists the files of a variant
 * package. Files gives its File entries; FilePath resolves a file name against the folder of the
 * VPL. Query evaluates an XPath expression, from the document or its root element, against the VPL
 * and, when asked, against the data configuration package (DCP) XML file that the VPL lists.
 */
namespace Nokia.Draco.VariantPackage
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.XPath;

    /// <summary>
    /// Variant package list parser.
    /// </summary>
    public class VplParser
    {
        private readonly string folder;
        private readonly XDocument vpl;
        private XDocument dcp;

        private VplParser(string vplPath)
        {
            this.folder = Path.GetDirectoryName(Path.GetFullPath(vplPath));
            this.vpl = XDocument.Load(vplPath);
            this.Files = File.FromXElements(this.vpl.Descendants("File"));
        }

        /// <summary>
        /// Gets the file entries of the VPL.
        /// </summary>
        public IEnumerable<File> Files { get; private set; }

        /// <summary>
        /// Parses the VPL file.
        /// </summary>
        /// <param name="vplPath">Path of the VPL file.</param>
        /// <returns>The parser of the file.</returns>
        public static VplParser ParseVpl(string vplPath)
        {
            if (string.IsNullOrEmpty(vplPath))
            {
                throw new ArgumentNullException("vplPath");
            }

            return new VplParser(vplPath);
        }

        /// <summary>
        /// Gets the files of the VPL that a use case (for example CareFlash) flashes.
        /// </summary>
        /// <param name="useCase">Name of the use case.</param>
        /// <returns>The files that list the use case.</returns>
        public IEnumerable<File> FlashFiles(string useCase)
        {
            return this.Files.Where(f => f.UseCases.Contains(useCase)).ToList();
        }

        /// <summary>
        /// Returns the path of a file of the package: the files lie beside the VPL.
        /// </summary>
        /// <param name="fileName">Name of the file in the VPL.</param>
        /// <returns>Full path of the file.</returns>
        public string FilePath(string fileName)
        {
            return Path.Combine(this.folder, fileName);
        }

        /// <summary>
        /// Evaluates an XPath expression from the document or its root element.
        /// </summary>
        /// <param name="xpath">XPath expression, starting with the root element or one of its children.</param>
        /// <param name="firstOnly">Return only the first match.</param>
        /// <param name="includeDcp">Search also the DCP file that the VPL lists.</param>
        /// <returns>The matching nodes (elements, attributes or text).</returns>
        /// <exception cref="VplParserNoDcpFileEntryFound">The DCP is asked for but the VPL lists none.</exception>
        public IEnumerable<object> Query(string xpath, bool firstOnly, bool includeDcp)
        {
            var result = new List<object>(Evaluate(this.vpl, xpath));
            if (includeDcp)
            {
                result.AddRange(Evaluate(this.GetDcp(), xpath));
            }

            return firstOnly ? result.Take(1).ToList() : result;
        }

        /// <summary>
        /// The path may start at the root element ("VariantPackingList/...") or below it
        /// ("SettingsData/..."), so it is evaluated from the document and from its root.
        /// </summary>
        private static IEnumerable<object> Evaluate(XDocument document, string xpath)
        {
            return ((IEnumerable<object>)document.XPathEvaluate(xpath))
                .Concat((IEnumerable<object>)document.Root.XPathEvaluate(xpath))
                .Distinct();
        }

        private XDocument GetDcp()
        {
            if (this.dcp == null)
            {
                var dcpFile = this.Files.FirstOrDefault(f =>
                    string.Equals(f.FileType, "Dcp", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(Path.GetExtension(f.Name ?? string.Empty), ".dcp", StringComparison.OrdinalIgnoreCase));
                if (dcpFile == null)
                {
                    throw new VplParserNoDcpFileEntryFound();
                }

                this.dcp = XDocument.Load(this.FilePath(dcpFile.Name));
            }

            return this.dcp;
        }
    }
}
