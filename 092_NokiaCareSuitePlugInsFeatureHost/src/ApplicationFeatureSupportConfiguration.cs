/*
 * Answers per-feature support queries from a configuration package. On the first query,
 * GetSupportedFeatures loads the "product_support.dpl" package through the application
 * configuration, takes its file of type "CareApplicationSupportConfiguration", turns each Feature
 * element into a supported entry and caches the read-only list for the life of the instance.
 * GetFeatureSupport then scans that list by name, ignoring case. When no entry matches, it builds
 * an entry marked not supported with no implementation.
 */
namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using Nokia.CareSuite.Configuration.ApplicationConfiguration;
    using Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging;


    internal class ApplicationFeatureSupportConfiguration : IApplicationFeatureSupportConfiguration
    {
        #region Fields

        /// <summary>
        /// Used only while the cache is being filled; after a successful load it is not consulted
        /// again.
        /// </summary>
        private readonly IApplicationConfiguration applicationConfiguration;
        /// <summary>
        /// Lock object that lets only one thread read and parse the package.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Volatile so that the check made outside the lock in GetSupportedFeatures reads the most
        /// recently published list.
        /// </summary>
        private volatile ReadOnlyCollection<IApplicationFeatureSupport> cachedApplicationFeatureSupports;

        #endregion

        ///<summary>
        ///Initializes a new instance of the <see cref="ApplicationFeatureSupportConfiguration"/> class.
        ///</summary>
        ///<param name="applicationConfiguration">The application configuration.</param>
        public ApplicationFeatureSupportConfiguration(IApplicationConfiguration applicationConfiguration)
        {
            this.applicationConfiguration = applicationConfiguration;
        }


        #region IApplicationFeatureSupportConfiguration Members

        /// <summary>
        /// Linear scan in document order, so if the XML lists a name twice the earlier entry wins.
        /// The comparison is ordinal and ignores case, so "Flash" matches "FLASH".
        /// </summary>
        public IApplicationFeatureSupport GetFeatureSupport(string featureName)
        {
            foreach (IApplicationFeatureSupport applicationFeatureSupport in GetSupportedFeatures())
            {
                if (string.Equals(applicationFeatureSupport.FeatureName, featureName, System.StringComparison.OrdinalIgnoreCase))
                {
                    return applicationFeatureSupport;
                }
            }

            // Unknown names never yield null; each miss creates a new not-supported object.
            return CreateNotSupportedApplicationFeature(featureName);
        }

        #endregion

        private static IApplicationFeatureSupport CreateNotSupportedApplicationFeature(string featureName)
        {
            return new ApplicationFeatureSupport(featureName, null, false);
        }


        /// <summary>
        /// Double-checked locking: the package is read at most once per instance on success. If the
        /// read throws, the cache stays null and the next call tries again.
        /// </summary>
        private ReadOnlyCollection<IApplicationFeatureSupport> GetSupportedFeatures()
        {
            if (cachedApplicationFeatureSupports == null)
            {
                lock (syncRoot)
                {
                    if (cachedApplicationFeatureSupports == null)
                    {
                        ReadOnlyCollection<IApplicationFeatureSupport> applicationFeatureSupports = ReadApplicationSupportedFeatures();
                        cachedApplicationFeatureSupports = applicationFeatureSupports;
                    }
                }
            }

            return cachedApplicationFeatureSupports;
        }


        private ReadOnlyCollection<IApplicationFeatureSupport> ReadApplicationSupportedFeatures()
        {
            Package package = applicationConfiguration.GetPackage("product_support.dpl");
            // With no file list the cached result is an empty list, so every later query reports
            // not supported.
            if (package.Content.Files == null)
            {
                return new List<IApplicationFeatureSupport>().AsReadOnly();
            }

            // Only the first file of this type is used; any others are ignored.
            PackageFile packageFile = package.Content.Files.FirstOrDefault(p => p.FileType == "CareApplicationSupportConfiguration");
            if (packageFile == null)
            {
                return new List<IApplicationFeatureSupport>().AsReadOnly();
            }

            // With a null resolver, no external resources are fetched while loading.
            var xmlDocument = new XmlDocument { XmlResolver = null };

            // The stream is disposed as soon as the document is loaded, before any parsing of its
            // elements.
            using (Stream inputStream = packageFile.GetStream())
            {
                xmlDocument.Load(inputStream);
            }

            // The root must be FeatureSupportConfiguration with a SupportedFeatures child. If
            // either is absent, the lines below throw and nothing is cached.
            var featureConfigurationNode = xmlDocument["FeatureSupportConfiguration"];
            var supportedFeatureNode = featureConfigurationNode["SupportedFeatures"];

            // GetElementsByTagName searches all descendants, not just direct children, so nested
            // Feature elements are included too.
            var features = supportedFeatureNode.GetElementsByTagName("Feature");

            var results = new List<IApplicationFeatureSupport>();

            foreach (XmlElement featureNode in features)
            {
                IApplicationFeatureSupport featureSupport = GetFeatureSupport(featureNode);
                results.Add(featureSupport);
            }

            return results.AsReadOnly();
        }


        /// <summary>
        /// Each Feature needs Name and Implementation children. InnerText joins all text beneath
        /// them, and every entry read here is marked supported.
        /// </summary>
        private IApplicationFeatureSupport GetFeatureSupport(XmlElement featureNode)
        {
            var nameNode = featureNode["Name"];
            var implNode = featureNode["Implementation"];
            string featureName = nameNode.InnerText;
            string implementation = implNode.InnerText;

            return new ApplicationFeatureSupport(featureName, implementation, true);
        }
    }
}
