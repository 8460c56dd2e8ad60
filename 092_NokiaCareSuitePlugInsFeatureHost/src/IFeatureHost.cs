using System;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    /// <summary>
    /// Represents the feature host.
    /// </summary>
    public interface IFeatureHost
    {
        event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated;

        Feature GetFeature(string featureName);

        ReadOnlyCollection<Feature> GetFeatures();

        void SetIsActive(string featureName, bool isActive);

        void OnApplicationExiting();

        /// <summary>
        /// Updates the whole host.
        /// Calls product capability methods to update the state and/or selected implementation of the features.
        /// </summary>
        void UpdateFeatures();
    }
}
