namespace Nokia.Packages.TestModePackage
{
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// The Package element of a package list.
    /// </summary>
    [XmlRoot("Package")]
    public class Package
    {
        /// <summary>
        /// Gets or sets the content: the description and files of the package.
        /// </summary>
        public ContentType Content { get; set; }

        /// <summary>
        /// Gets or sets the digest of the content.
        /// </summary>
        public DigestType Digest { get; set; }

        /// <summary>
        /// Gets all files listed in the package.
        /// </summary>
        /// <returns>The files.</returns>
        public IList<FileType> GetAllFilesFromPackage()
        {
            var files = new List<FileType>();
            if (this.Content != null && this.Content.Files != null)
            {
                files.AddRange(this.Content.Files);
            }

            return files;
        }
    }

    /// <summary>
    /// The Content element: the package description and the file list.
    /// </summary>
    public class ContentType
    {
        /// <summary>
        /// Gets or sets the package description.
        /// </summary>
        public PackageDescriptionType PackageDescription { get; set; }

        /// <summary>
        /// Gets or sets the files of the package.
        /// </summary>
        [XmlArray("Files")]
        [XmlArrayItem("File")]
        public FileType[] Files { get; set; }
    }

    /// <summary>
    /// The PackageDescription element.
    /// </summary>
    public class PackageDescriptionType
    {
        /// <summary>
        /// Gets or sets the revision of the package, e.g. "1.2".
        /// </summary>
        public string Revision { get; set; }

        /// <summary>
        /// Gets or sets the extension elements of the description (e.g. typedes:Identification).
        /// </summary>
        public ExtensionsType Extensions { get; set; }
    }

    /// <summary>
    /// An Extensions element: elements of other schemas, kept as they are.
    /// </summary>
    public class ExtensionsType
    {
        /// <summary>
        /// Gets or sets the extension elements.
        /// </summary>
        [XmlAnyElement]
        public XmlElement[] Any { get; set; }
    }
}
