namespace Nokia.Draco.VariantPackage
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// File element describes an individual file within a variant package.
    /// </summary>
    public class File
    {
        /// <summary>
        /// Gets or sets name of this file.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets type of this file.
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// Gets or sets sub type of this file.
        /// </summary>
        public string FileSubType { get; set; }

        /// <summary>
        /// Gets or sets the partition of this file.
        /// </summary>
        public string Partition { get; set; }

        /// <summary>
        /// Gets or sets is this file signed.
        /// </summary>
        public string Signed { get; set; }
        
        /// <summary>
        /// Gets or sets CRC of this file.
        /// </summary>
        public string Crc { get; set; }

        /// <summary>
        /// Gets or sets the version of this file.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the owner of this file.
        /// </summary>
        public string Owner { get; set; }

        /// <summary>
        /// Gets or sets the location of this file.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets the use cases of this file.
        /// </summary>
        public IEnumerable<string> UseCases { get; set; }

        /// <summary>
        /// Gets or sets the optionality of this file.
        /// </summary>
        public bool Optional { get; set; }

        /// <summary>
        /// Create and populate a list of file objects from xelements.
        /// </summary>
        /// <param name="elements">The xml elements describing the file objects.</param>
        /// <returns>List of file objects.</returns>
        public static IEnumerable<File> FromXElements(IEnumerable<XElement> elements)
        {
            var files = elements.Select(f => new File()
            {
                Name = (string)f.Element("Name"),
                FileType = (string)f.Element("FileType"),
                FileSubType = (string)f.Element("FileSubType"),
                Partition = (string)f.Element("Partition"),
                Signed = (string)f.Element("Signed"),
                Version = (string)f.Element("Version"),
                Owner = (string)f.Element("Owner"),
                Location = (string)f.Element("Location"),
                UseCases = f.Descendants("UseCases").SelectMany(us => us.Elements("UseCase"), (us, u) => (string)u).ToList(),
                Crc = (string)f.Element("Crc"),
                Optional = (string)f.Element("Optional") == "True"
            });

            return files as List<File> ?? files.ToList();
        }
    }
}
