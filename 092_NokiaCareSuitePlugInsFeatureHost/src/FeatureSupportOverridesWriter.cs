/*
 * Saves the selected feature implementations to FeatureOverrides.xml in the application data
 * directory. For each feature the host reports that has a selection in overrides, it writes a
 * Feature element holding the name and the implementing type's assembly-qualified name. That is
 * the layout FeatureSupportOverridesReader parses. The file is recreated on each call, so features
 * without a selection are left out.
 */
namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    using System;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Text;
    using System.Xml;
    using Nokia.CareSuite.Applications;
    using Nokia.CareSuite.Diagnostics;


    /// <summary>
    /// Exported through MEF under the writer interface.
    /// </summary>
    [Export(typeof(IFeatureSupportOverridesWriter))]
    public sealed class FeatureSupportOverridesWriter : IFeatureSupportOverridesWriter
    {
        private readonly ISystemHelper systemHelper;
        private readonly IApplicationInfo applicationInfo;



        /// <summary>
        /// MEF calls this one, which supplies a default SystemHelper; the internal constructor
        /// takes another helper.
        /// </summary>
        [ImportingConstructor]
        public FeatureSupportOverridesWriter(IApplicationInfo applicationInfo) : this(applicationInfo, new SystemHelper()) { }


        internal FeatureSupportOverridesWriter(IApplicationInfo applicationInfo, ISystemHelper systemHelper)
        {
            this.applicationInfo = applicationInfo;
            this.systemHelper = systemHelper;
        }


        #region Implementation of IFeatureSupportOverridesWriter

        public void Write(IFeatureSupportOverrides overrides, IFeatureHost featureHost)
        {
            string appDataDir = ApplicationDirectories.GetApplicationDataDirectoryPath(applicationInfo);
            string fileName = Path.Combine(appDataDir, "FeatureOverrides.xml");

            try
            {
                // FileMode.Create replaces any existing file, and FileShare.None keeps others from
                // opening it while it is written.
                using (Stream outputStream = this.systemHelper.GetFileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // UTF-8 output with indentation, so the file stays readable by hand.
                    var writer = new XmlTextWriter(outputStream, Encoding.UTF8) { Formatting = Formatting.Indented };
                    writer.WriteStartDocument();
                    writer.WriteStartElement("FeatureOverrides");

                    // Only features the host currently knows are written; selections for other
                    // names are dropped.
                    foreach (Feature feature in featureHost.GetFeatures())
                    {
                        FeatureImplementation implementation = overrides.GetSelectedImplementation(feature.Name);
                        // Features with no selected implementation get no element at all.
                        if (implementation != null)
                        {
                            writer.WriteStartElement("Feature");
                            writer.WriteElementString("Name", feature.Name);
                            writer.WriteElementString("Implementation", this.systemHelper.GetAssemblyQualifiedName(implementation.ImplementingType));
                            writer.WriteEndElement();
                        }
                    }

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                    // Closing the writer flushes the buffered XML; the using block then disposes
                    // the stream.
                    writer.Close();
                }
            }
            catch (IOException exception)
            {
                // Failures are logged as warnings and not rethrown, so callers are not told the
                // save failed.
                Tracer<FeatureSupportOverridesWriter>.WriteWarning(exception, "IO error occured while retrieving feature support overrides.");
            }
            catch (UnauthorizedAccessException exception)
            {
                Tracer<FeatureSupportOverridesWriter>.WriteWarning(exception, "Unauthorized access error occured while retrieving feature support overrides.");
            }
        }

        #endregion
    }
}
