/*
 * Restores user-chosen feature implementations from an XML file in the application data directory.
 * Read opens featureoverrides.xml and visits each Feature element. When the element has both Name
 * and Implementation children, it looks up the named feature through the feature host and finds
 * the implementation whose assembly-qualified type name matches. Each match is recorded in the
 * overrides object. A missing file, an unknown feature or an unmatched type is skipped without a
 * message, while IO and access errors are logged as warnings. The layout is the one
 * FeatureSupportOverridesWriter produces.
 */
namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    using System;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.XPath;
    using Nokia.CareSuite.Applications;
    using Nokia.CareSuite.Diagnostics;


    /// <summary>
    /// Exported through MEF under the reader interface.
    /// </summary>
    [Export(typeof(IFeatureSupportOverridesReader))]
    public sealed class FeatureSupportOverridesReader : IFeatureSupportOverridesReader
    {
        private readonly ISystemHelper systemHelper;
        private readonly IApplicationInfo applicationInfo;



        /// <summary>
        /// MEF calls this one, which supplies a default SystemHelper. The internal constructor lets
        /// another helper be passed in for the file and type-name calls.
        /// </summary>
        [ImportingConstructor]
        public FeatureSupportOverridesReader(IApplicationInfo applicationInfo) : this(applicationInfo, new SystemHelper()) { }


        internal FeatureSupportOverridesReader(IApplicationInfo applicationInfo, ISystemHelper systemHelper)
        {
            this.applicationInfo = applicationInfo;
            this.systemHelper = systemHelper;
        }


        #region Implementation of IFeatureSupportOverridesReader

        public void Read(IFeatureSupportOverrides overrides, IFeatureHost featureHost)
        {
            string appDataDir = ApplicationDirectories.GetApplicationDataDirectoryPath(applicationInfo);
            string fileName = Path.Combine(appDataDir, "featureoverrides.xml");

            // With no file there is nothing to apply, and the overrides are left untouched.
            if (!systemHelper.FileExists(fileName))
            {
                return;
            }

            try
            {
                // The file is opened read-only and others may still read it. DTDs are prohibited
                // and no resolver is set. Only IO and access exceptions are caught below, so XML
                // parse errors reach the caller.
                using (Stream stream = this.systemHelper.GetFileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    var doc = new XPathDocument(reader);
                    XPathNavigator nav = doc.CreateNavigator();

                    // Only Feature elements directly under the root FeatureOverrides are read.
                    XPathNodeIterator featureNodes = nav.Select("/FeatureOverrides/Feature");

                    foreach (XPathNavigator featureNode in featureNodes)
                    {
                        // SelectSingleNode takes the first matching child. Elements missing either
                        // child are skipped.
                        XPathNavigator nameNode = featureNode.SelectSingleNode("Name");
                        XPathNavigator implementationNode = featureNode.SelectSingleNode("Implementation");

                        if (nameNode != null && implementationNode != null)
                        {
                            string featureName = nameNode.Value;
                            string implementationType = implementationNode.Value;

                            Feature feature = featureHost.GetFeature(featureName);

                            if (feature != null)
                            {
                                // The stored string is compared, ignoring case, with each
                                // implementation's assembly-qualified type name from the helper.
                                // The first match wins.
                                FeatureImplementation implementation = feature.Implementations.FirstOrDefault(i => string.Equals(this.systemHelper.GetAssemblyQualifiedName(i.ImplementingType), implementationType, StringComparison.OrdinalIgnoreCase));

                                if (implementation != null)
                                {
                                    // Only records the choice in overrides; nothing is written
                                    // back from here.
                                    overrides.SetSelectedImplementation(featureName, implementation);
                                }
                            }
                        }
                    }
                }
            }
            catch (IOException exception)
            {
                // Errors end the read early. Overrides already set before the error stay set.
                Tracer<FeatureSupportOverridesReader>.WriteWarning(exception, "IO error occured while retrieving feature support overrides.");
            }
            catch (UnauthorizedAccessException exception)
            {
                Tracer<FeatureSupportOverridesReader>.WriteWarning(exception, "Unauthorized access error occured while retrieving feature support overrides.");
            }
        }

        #endregion
    }
}
