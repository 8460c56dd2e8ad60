using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    /// <summary>
    /// Provides all features.
    /// </summary>
    public interface IFeatureCatalog
    {
        /// <summary>
        /// Gets all currently available features.
        /// </summary>
        ReadOnlyCollection<Feature> GetFeatures();
    }
}
