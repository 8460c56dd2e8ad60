namespace Nokia.CareSuite.Features.Incubation {
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents a feature manager's public interface.
    /// </summary>
    public interface IFeatureManager {
        /// <summary>
        /// Raised when a feature has been updated in the feature store.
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
        /// Sets the activation state of a feature and returns the updates instance of the feature.
        /// </summary>
        /// <param name="featureName">the unique name of the feature to query.</param>
        /// <param name="isActive">true to activate the feature; otherwise false to deactivate the feature.</param>
        /// <returns>a <see cref="FeatureInfo "/> class instance representing the updated feature.</returns>
        FeatureInfo SetIsActive(string featureName, bool isActive);
    }
}
