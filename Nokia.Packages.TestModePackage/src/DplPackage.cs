namespace Nokia.Packages.TestModePackage
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Test mode package: a package list (.dpl) file, an XML document rooted at Package. Its
    /// Content describes the package and lists its files, each with the digests of the file;
    /// the Digest beside the Content is the digest of the Content itself, which protects the
    /// list against change. The listed files lie in the folder of the .dpl file.
    /// </summary>
    public class DplPackage
    {
        /// <summary>
        /// The loaded package list.
        /// </summary>
        private XmlDocument document;

        /// <summary>
        /// Gets the full path of the loaded .dpl file.
        /// </summary>
        public string PackageFileName { get; private set; }

        /// <summary>
        /// Loads the package list from the given .dpl file.
        /// </summary>
        /// <param name="packageFileName">Path of the .dpl file.</param>
        public void LoadPackage(string packageFileName)
        {
            var xmlDocument = new XmlDocument { XmlResolver = null };
            xmlDocument.Load(packageFileName);

            this.document = xmlDocument;
            this.PackageFileName = Path.GetFullPath(packageFileName);
        }

        /// <summary>
        /// Checks the digest of the package content against the digest stored in the package.
        /// </summary>
        /// <exception cref="CryptographicException">The package has no digest, or the content
        /// does not match it.</exception>
        public void VerifyPackage()
        {
            XmlNode content = this.document.SelectSingleNode("/Package/Content");
            XmlElement digest = this.document.SelectSingleNode("/Package/Digest") as XmlElement;
            if (content == null || digest == null)
            {
                throw new CryptographicException(string.Format("Package \"{0}\" has no content digest.", this.PackageFileName));
            }

            var digestType = new DigestType();
            if (digest.HasAttribute("method"))
            {
                digestType.method = digest.GetAttribute("method");
            }

            byte[] hash;
            using (HashAlgorithm algorithm = DigestType.CreateHashAlgorithm(digestType.method))
            {
                hash = algorithm.ComputeHash(Encoding.UTF8.GetBytes(content.OuterXml));
            }

            if (!string.Equals(DigestType.ToHex(hash), digest.InnerText.Trim(), StringComparison.OrdinalIgnoreCase))
            {
                throw new CryptographicException(string.Format("Package \"{0}\" does not match its digest.", this.PackageFileName));
            }
        }

        /// <summary>
        /// Reads the package description and file list from the loaded package.
        /// </summary>
        /// <returns>The package.</returns>
        public Package DeserializePackage()
        {
            var serializer = new XmlSerializer(typeof(Package));
            using (var reader = new XmlNodeReader(this.document))
            {
                return (Package)serializer.Deserialize(reader);
            }
        }
    }
}
