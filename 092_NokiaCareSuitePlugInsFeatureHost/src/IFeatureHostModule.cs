using System;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    /// <summary>
    /// Provides the ability to query and change the features in the feature host.
    /// This interface is for plug-in exporting. Only active features are available through this interface.
    /// </summary>
    public interface IFeatureHostModule
    {
        event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated;

        event EventHandler<FeatureUpdatedEventArgs> ActiveFeatureUpdated;

        Feature GetFeature(string featureName);

        ReadOnlyCollection<Feature> GetFeatures();

        void SetIsActive(string featureName, bool isActive);
    }
}
