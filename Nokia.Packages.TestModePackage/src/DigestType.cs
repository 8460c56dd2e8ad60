namespace Nokia.Packages.TestModePackage
{
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml.Serialization;

    /// <summary>
    /// A Digest element: the digest (hex) and the method it was made with. A new instance
    /// names the default method, SHA256.
    /// </summary>
    public class DigestType
    {
        /// <summary>
        /// The digest method; SHA256 unless the element names another.
        /// </summary>
        [XmlAttribute]
        public string method = "SHA256";

        /// <summary>
        /// Gets or sets the digest, as hex digits.
        /// </summary>
        [XmlText]
        public string Value { get; set; }

        internal static HashAlgorithm CreateHashAlgorithm(string method)
        {
            HashAlgorithm algorithm = HashAlgorithm.Create(method);
            if (algorithm == null)
            {
                throw new CryptographicException(string.Format("Unknown digest method \"{0}\".", method));
            }

            return algorithm;
        }

        internal static string ToHex(byte[] bytes)
        {
            var result = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                result.Append(b.ToString("x2"));
            }

            return result.ToString();
        }
    }
}
