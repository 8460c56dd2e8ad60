/*
 * Runs every product data verifier that the variant package lists for a use case and collects
 * their results. A caller creates an instance with CreateInstance, calls Initialize to get the
 * messaging channel and parse the package, and then calls Verify. Verify reads the elements under
 * the use case node and builds a VerifierInfo for each. It picks a verifier class by element name,
 * initializes that verifier and stores its result keyed by the info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Draco.VariantPackage;
using Nokia.Draco.Diagnostics;
using System.Reflection;

namespace Nokia.Draco.ProductData
{
    /// <summary>
    /// ProductData
    /// </summary>
    public class ProductData
    {
        private IDracoConnection connection;
        private IDracoIsiMessaging messaging;

        private string vplPath;
        private VplParser vplParser;

        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// ProductData exception.
        /// </summary>
        public class ProductDataException : Exception
        {
            /// <summary>
            /// ProductData exception class constructor.
            /// </summary>
            /// <param name="message">Exception message.</param>
            public ProductDataException(string message) :
                base(message)
            {
                Tracer<ProductData>.WriteError(message);
            }

            /// <summary>
            /// ProductData exception class constructor.
            /// </summary>
            /// <param name="format">The message format.</param>
            /// <param name="args">The arguments.</param>
            public ProductDataException(string format, params object[] args)
                : base(string.Format(format, args))
            {
                Tracer<ProductData>.WriteError(string.Format(format, args));
            }
        }

        /// <summary>
        /// private construtor
        /// </summary>
        /// <param name="connection">IDracoConnection</param>       
        private ProductData(IDracoConnection connection, string vplPath)
        {
            this.connection = connection;
            this.vplPath = vplPath;
        }

        /// <summary>
        /// CreateInstance
        /// </summary>
        /// <param name="connection">connection</param>        
        /// <returns>ProductData</returns>
        public static ProductData CreateInstance(IDracoConnection connection, string vplPath)
        {
            Tracer<ProductData>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            return new ProductData(connection, vplPath);
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize()
        {
            // Must run before Verify, which reads vplParser.
            Tracer<ProductData>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            this.messaging = this.connection.GetMessaging() as IDracoIsiMessaging;
            this.vplParser = VplParser.ParseVpl(vplPath);
        }

        /// <summary>
        /// Verify
        /// </summary>
        public Dictionary<VerifierInfo, VerificationResult> Verify(string useCase)
        {
            // Every element matching the use case path is taken. Descendants() below walks all
            // nested levels of each, so grandchildren also become verifier entries.
            var useCaseVariants = this.vplParser.Query(string.Format("VariantConfiguration/Variant/{0}", useCase), false, true).Cast<XElement>();
            Dictionary<VerifierInfo, VerificationResult> ret = new Dictionary<VerifierInfo, VerificationResult>();

            // Version keeps the XAttribute object itself, which is null when the element has no
            // Version attribute.
            var verifierInfo = from i in useCaseVariants.Descendants() select new VerifierInfo() { Name = i.Name, Version = i.Attribute("Version") };
            foreach (var info in verifierInfo)
            {
                VerifierBase verifier = null;

                // Names are compared as XName against plain strings, so only elements with no
                // namespace and exactly these local names match.
                if (info.Name == "McuSwVersionVerifier")
                {
                    verifier = McuSwVersionVerifier.CreateInstance(this.connection, info, this.vplPath);
                }
                else if (info.Name == "VariantCertificateVerifier")
                {
                    verifier = VariantCertificateVerifier.CreateInstance(this.connection, info, this.vplPath);
                }
                else if (info.Name == "SimLockDataVerifier")
                {
                    verifier = SimLockDataVerifier.CreateInstance(this.connection, info, this.vplPath);
                }

                if (null == verifier)
                {
                    // An unknown name throws at once, so results already gathered in ret are not
                    // returned and later verifiers do not run.
                    throw new ProductDataException("Unable to create product data verifier '{0} {1}'", info.Name, info.Version);
                }

                // Each verifier parses the package again in its own Initialize before verifying.
                verifier.Initialize();
                // Keys are VerifierInfo references, and VerifierInfo does not override equality,
                // so two entries with the same name and version give two separate keys.
                ret.Add(info, verifier.Verify());
            }
            return ret;
        }
    }

    /// <summary>
    /// Pairs a verifier's element name with its Version attribute; McuSwVersionVerifier uses the
    /// attribute's value to pick its reference entry.
    /// </summary>
    public class VerifierInfo
    {
        public XName Name { get; set; }
        public XAttribute Version { get; set; }
    }
}
