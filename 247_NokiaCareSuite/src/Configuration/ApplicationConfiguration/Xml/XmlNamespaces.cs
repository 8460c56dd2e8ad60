namespace Nokia.CareSuite.Configuration.ApplicationConfiguration.Xml
{
    /// <summary>
    /// Lists the XML namespaces used by the application configuration.
    /// </summary>
    internal static class XmlNamespaces
    {
        /// <summary>
        /// Lists the XML schema namespaces.
        /// </summary>
        public static class Dpl
        {
            /// <summary>
            /// Namespace for the generic DPL schema.
            /// </summary>
            public const string Generic = "urn:deliverypackagemarkuplanguage:generic:1";

            /// <summary>
            /// Namespace for the common DPL schema.
            /// </summary>
            public const string Common = "urn:deliverypackagemarkuplanguage:common:1";

            /// <summary>
            /// Namespace for the content DPL schema.
            /// </summary>
            public const string Content = "urn:deliverypackagemarkuplanguage:content:1";

            /// <summary>
            /// Namespace for the description DPL schema.
            /// </summary>
            public const string Description = "urn:deliverypackagemarkuplanguage:description:1";

            /// <summary>
            /// Namespace for the extensions DPL schema.
            /// </summary>
            public const string Extensions = "urn:deliverypackagemarkuplanguage:extensions:1";

            /// <summary>
            /// Namespace for the package file DPL schema.
            /// </summary>
            public const string File = "urn:deliverypackagemarkuplanguage:file:2";

            /// <summary>
            /// Namespace for the file type DPL schema.
            /// </summary>
            public const string FileType = "urn:deliverypackagemarkuplanguage:filetype:1";
        }

        /// <summary>
        /// Lists the W3C XML-related XML namespaces.
        /// </summary>
        public static class W3C
        {
            /// <summary>
            /// Namespace for the XInclude schema.
            /// </summary>
            public const string XInclude = "http://www.w3.org/2001/XInclude";

            /// <summary>
            /// Namespace for the W3C XML schema.
            /// </summary>
            public const string XmlNamespace = "http://www.w3.org/XML/1998/namespace";

            /// <summary>
            /// Namespace for the W3C XMLDSIG schema.
            /// </summary>
            public const string XmlSignature = "http://www.w3.org/2000/09/xmldsig#";
        }
    }
}
