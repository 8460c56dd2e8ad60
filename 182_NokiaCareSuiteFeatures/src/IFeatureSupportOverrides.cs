using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.Features
{
    /// <summary>
    /// Interface for setting and clearing feature support overrides.
    /// </summary>
    [Obsolete]
    public interface IFeatureSupportOverrides
    {
        /// <summary>
        /// Checks if the specified feature has a support override effect active.
        /// </summary>
        /// <param name="feature">Feature to check overriding for.</param>
        /// <returns>True if feature operation is overridden.</returns>
        bool IsFeatureSupportOverridden(FeatureInfo feature);

        /// <summary>
        /// Makes the specified features supported in Care Suite.
        /// </summary>
        /// <seealso cref="IFeatureManager.FeaturesStateChanged"/>
        /// <param name="features">Features to set as supported.</param>
        void SetFeatureSupportOverrides(IEnumerable<FeatureInfo> features);

        /// <summary>
        /// Revert back to the original feature support configuration of the specified features.
        /// </summary>
        /// <seealso cref="IFeatureManager.FeaturesStateChanged"/>
        /// <param name="features">Features to remove support overrides from.</param>
        void ClearFeatureSupportOverrides(IEnumerable<FeatureInfo> features);
    }
}
