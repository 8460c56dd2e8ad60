namespace Nokia.Packages.TestModePackage
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Xml.Serialization;

    /// <summary>
    /// A File element of the package: the name of the file, its digests and extension elements
    /// (e.g. ft:FileType).
    /// </summary>
    public class FileType
    {
        /// <summary>
        /// Gets or sets the file name, relative to the folder of the package list.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the digests of the file, one per digest method.
        /// </summary>
        [XmlElement("Digest")]
        public DigestType[] Digest { get; set; }

        /// <summary>
        /// Gets or sets the extension elements of the file.
        /// </summary>
        public ExtensionsType Extensions { get; set; }

        /// <summary>
        /// Gets the stored digest (hex) of the file for the given digest method.
        /// </summary>
        /// <param name="method">The digest method, e.g. SHA256.</param>
        /// <returns>The digest, or null if the file has none for that method.</returns>
        public string GetDigest(string method)
        {
            if (this.Digest != null)
            {
                foreach (DigestType digest in this.Digest)
                {
                    if (string.Equals(digest.method, method, StringComparison.OrdinalIgnoreCase))
                    {
                        return digest.Value;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Calculates the digest of a file with the given digest method.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="method">The digest method, e.g. SHA256.</param>
        /// <returns>The digest, Base64 encoded.</returns>
        public string CalculateHashFor(FileInfo file, string method)
        {
            using (HashAlgorithm algorithm = DigestType.CreateHashAlgorithm(method))
            using (Stream stream = file.OpenRead())
            {
                return Convert.ToBase64String(algorithm.ComputeHash(stream));
            }
        }
    }
}
