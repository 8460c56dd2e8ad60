namespace Nokia.CareSuite.Features.Incubation {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents a backing store for managing user feature metadata.
    /// </summary>
    public interface IFeatureManagerPolicy {
        /// <summary>
        /// Occurs when a featured is updated in the feature store.
        /// </summary>
        event EventHandler<FeatureUpdateEventArgs> FeatureUpdated;

        /// <summary>
        /// Gets the <see cref="FeatureInfo "/> instance corresponding to the specified name.
        /// </summary>
        /// <param name="featureName">the unique name of the feature.</param>
        /// <returns>the <see cref="FeatureInfo "/> instance corresponding to the specified name or null
        ///   if no such feature exists.</returns>
        FeatureInfo GetFeature(string featureName);

        /// <summary>
        /// Gets a collection of features currently managed by the policy.
        /// </summary>
        /// <returns>a collection of features currently managed by the policy.</returns>
        ReadOnlyCollection<FeatureInfo> GetFeatures();

        /// <summary>
        /// Updates an existing feature in the feature store.
        /// </summary>
        /// <param name="feature">the new instance of the feature being updated.</param>
        /// <returns>a key value pair containing the old instance of the feature and the new instance.</returns>
        KeyValuePair<FeatureInfo, FeatureInfo> UpdateFeature(FeatureInfo feature);
    }
}
