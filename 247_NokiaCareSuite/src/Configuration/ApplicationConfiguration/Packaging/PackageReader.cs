/*
 * Reads a package file (.dpl, delivery package markup language):
 *   <Package>
 *     <Content>
 *       <PackageDescription> ... <PackageType>T</PackageType> ... <Identifier>I</Identifier> ... </PackageDescription>
 *       <Files><File Name="f.xml"><Digest method="SHA256">..</Digest><Extensions><FileType>X</FileType></Extensions></File></Files>
 *     </Content>
 *     <Digest method="SHA256">digest of the Content element</Digest>
 *   </Package>
 * Elements are matched by local name, so the DPL namespaces may be used or left out. The files lie
 * beside the package file. With digest verification on, the package digest is checked against the
 * UTF-8 bytes of the Content element's XML and each file digest against the file; with digests
 * required, a package without a digest is refused.
 */
namespace Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using Nokia.CareSuite.Configuration.ApplicationConfiguration.Exception;
    using Nokia.CareSuite.Configuration.ApplicationConfiguration.IO;
    using Nokia.CareSuite.Configuration.ApplicationConfiguration.Security;

    internal sealed class PackageReader
    {
        private readonly IFileHelper fileHelper;
        private readonly ApplicationConfigurationProperties properties;

        public PackageReader(IFileHelper fileHelper, ApplicationConfigurationProperties properties)
        {
            this.fileHelper = fileHelper;
            this.properties = properties;
        }

        /// <summary>
        /// Reads the package file.
        /// </summary>
        /// <param name="path">The full path of the package file.</param>
        /// <returns>The package, or null when the file does not exist.</returns>
        public Package Read(string path)
        {
            byte[] bytes;
            try
            {
                bytes = this.fileHelper.ReadAllBytes(path);
            }
            catch (IOException ex)
            {
                throw new ApplicationConfigurationException("Package cannot be read: " + path, ApplicationConfigurationExceptionReason.ApplicationConfigurationAccessFailed, ex);
            }

            if (bytes == null)
            {
                return null;
            }

            XDocument document;
            try
            {
                using (var stream = new MemoryStream(bytes))
                using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    document = XDocument.Load(reader);
                }
            }
            catch (XmlException ex)
            {
                throw new ApplicationConfigurationException("Package is not valid XML: " + path, ApplicationConfigurationExceptionReason.ApplicationConfigurationInvalid, ex);
            }

            XElement content = Child(document.Root, "Content");
            if (document.Root.Name.LocalName != "Package" || content == null)
            {
                throw new ApplicationConfigurationException("Package has no content: " + path, ApplicationConfigurationExceptionReason.ApplicationConfigurationInvalid);
            }

            this.VerifyContent(path, document.Root, content);

            string directory = Path.GetDirectoryName(path);
            XElement description = Child(content, "PackageDescription");
            var packageDescription = new PackageDescription(Value(description, "PackageType"), Value(description, "Identifier"));

            var files = new List<PackageFile>();
            XElement filesElement = Child(content, "Files");
            if (filesElement != null)
            {
                foreach (XElement file in filesElement.Elements().Where(e => e.Name.LocalName == "File"))
                {
                    string name = (string)file.Attribute("Name");
                    if (string.IsNullOrEmpty(name))
                    {
                        throw new ApplicationConfigurationException("Package file without a name: " + path, ApplicationConfigurationExceptionReason.ApplicationConfigurationInvalid);
                    }

                    string filePath = Path.Combine(directory, name);
                    this.VerifyFile(filePath, Child(file, "Digest"));
                    files.Add(new PackageFile(filePath, Value(file, "FileType")));
                }
            }

            return new Package(path, new PackageContent(packageDescription, new ReadOnlyCollection<PackageFile>(files)));
        }

        private static XElement Child(XElement element, string localName)
        {
            return element == null ? null : element.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        private static string Value(XElement element, string localName)
        {
            XElement found = element == null ? null : element.Descendants().FirstOrDefault(e => e.Name.LocalName == localName);
            return found == null ? null : found.Value.Trim();
        }

        private static void Validate(XElement digest, byte[] bytes, string subject)
        {
            using (var validator = new DigestValidator((string)digest.Attribute("method"), digest.Value, subject))
            {
                validator.Add(bytes, 0, bytes.Length);
                validator.Validate();
            }
        }

        private void VerifyContent(string path, XElement package, XElement content)
        {
            XElement digest = Child(package, "Digest");
            if (digest == null)
            {
                if (this.properties.RequireDigests)
                {
                    throw new ApplicationConfigurationException("Package has no digest: " + path, ApplicationConfigurationExceptionReason.SignatureMissing);
                }

                return;
            }

            if (this.properties.VerifyDigests)
            {
                Validate(digest, Encoding.UTF8.GetBytes(content.ToString(SaveOptions.DisableFormatting)), path);
            }
        }

        private void VerifyFile(string filePath, XElement digest)
        {
            if (digest == null || !this.properties.VerifyDigests)
            {
                return;
            }

            byte[] bytes = this.fileHelper.ReadAllBytes(filePath);
            if (bytes == null)
            {
                throw new ApplicationConfigurationException("Package file not found: " + filePath, ApplicationConfigurationExceptionReason.ApplicationConfigurationMissing);
            }

            Validate(digest, bytes, filePath);
        }
    }
}
