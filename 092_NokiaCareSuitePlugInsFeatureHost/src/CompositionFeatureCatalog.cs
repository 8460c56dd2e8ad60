/*
 * Builds a fixed list of features from MEF exports carrying feature metadata, all inside the
 * constructor. Exports whose display-name resource cannot be found are dropped. The remaining
 * exports are grouped by feature name, and each group becomes one Feature that lists every
 * implementation, with display name and icon taken from the group's first export. GetFeatures only
 * hands out copies of that result.
 */
namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Resources;


    /// <summary>
    /// Represents a catalog of Managed Extensibility Framework (MEF) features.
    /// </summary>
    public sealed class CompositionFeatureCatalog : IFeatureCatalog
    {
        /// <summary>
        /// Materialised into an array by ToArray, so the query runs once at construction.
        /// </summary>
        private readonly IEnumerable<Feature> features;


        /// <summary>
        /// Initializes a new instance of the <see cref="CompositionFeatureCatalog"/> class.
        /// </summary>
        /// <param name="featureImplementations">Feature implementations.</param>
        public CompositionFeatureCatalog(IEnumerable<Lazy<object, IFeatureMetadata>> featureImplementations)
        {
            if (featureImplementations == null)
            {
                throw new ArgumentNullException("featureImplementations");
            }

            features =
                featureImplementations
                    .Where(
                        r =>
                        {
                            // Filter step: a ResourceManager over the export's ResourceSource
                            // looks up the display-name key. GetString returns null for a missing
                            // key, which removes the export. The return line forces both lazies at
                            // once.
                            var resourceManager = new Lazy<ResourceManager>(() => new ResourceManager(r.Metadata.ResourceSource));
                            var displayName = new Lazy<string>(() => resourceManager.Value.GetString(r.Metadata.FeatureDisplayNameResourceKey));

                            return displayName.Value != null;
                        })
                    .GroupBy(
                        p => p.Metadata.FeatureName,
                        p =>
                        {
                            // This is a separate ResourceManager per export, created only when its
                            // display name or icon is first read.
                            var resourceManager = new Lazy<ResourceManager>(() => new ResourceManager(p.Metadata.ResourceSource));

                            // The export's Value is passed as a delegate, so the exported part is
                            // not created here.
                            var value = new FeatureImplementation(p.Metadata.FeatureName, p.Metadata.ImplementingType, () => p.Value);

                            var displayName = new Lazy<string>(() => resourceManager.Value.GetString(p.Metadata.FeatureDisplayNameResourceKey));
                            var icon = new Lazy<System.Drawing.Icon>(() =>
                            {
                                // The icon key is optional. A null key gives no icon, and a
                                // resource that is not an Icon also becomes null through the as
                                // cast.
                                if (p.Metadata.FeatureIconResourceKey == null)
                                {
                                    return null;
                                }

                                return resourceManager.Value.GetObject(p.Metadata.FeatureIconResourceKey) as System.Drawing.Icon;
                            });

                            return new {Implementation = value, DisplayName = displayName, Icon = icon };
                        },
                        (name, impls) =>
                        {
                            // Select is deferred and First evaluates only one element, so only the
                            // first export's strings and icon are loaded. GroupBy keeps source
                            // order. For example, two exports named "Backup" take the display name
                            // of the one listed first.
                            var displayInfos = impls.Select(i => new {DisplayName = i.DisplayName.Value, Icon = i.Icon.Value});
                            var displayInfo = displayInfos.First();

                            // Catalog features start with no current implementation and are
                            // neither supported nor active; the Feature constructor copies the
                            // implementation sequence.
                            return new Feature(name, displayInfo.DisplayName, displayInfo.Icon, impls.Select(i => i.Implementation), null, false, false);
                        })
                    .ToArray();
        }


        #region Implementation of IFeatureCatalog

        /// <summary>
        /// Gets the catalog of features.
        /// </summary>
        /// <returns>A list of features.</returns>
        public ReadOnlyCollection<Feature> GetFeatures()
        {
            // A new array on each call keeps callers from touching the stored features.
            return Array.AsReadOnly(features.ToArray());
        }

        #endregion
    }
}
