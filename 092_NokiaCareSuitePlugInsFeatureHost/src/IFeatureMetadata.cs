using System;

namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    /// <summary>
    /// Represents the feature metadata.
    /// </summary>
    public interface IFeatureMetadata
    {
        /// <summary>
        /// Gets the value of the <see cref="FeatureAttribute.FeatureName"/> property of the exporting.
        /// </summary>
        string FeatureName
        {
            get;
        }

        /// <summary>
        /// Gets the value of the <see cref="FeatureAttribute.FeatureIconResourceKey"/> property of the exporting.
        /// </summary>
        string FeatureIconResourceKey
        {
            get;
        }

        /// <summary>
        /// Gets the value of the <see cref="FeatureAttribute.FeatureDisplayNameResourceKey"/> property of the exporting.
        /// </summary>
        string FeatureDisplayNameResourceKey
        {
            get;
        }

        /// <summary>
        /// Gets the value of the <see cref="FeatureAttribute.ResourceSource"/> property of the exporting.
        /// </summary>
        Type ResourceSource
        {
            get;
        }

        /// <summary>
        /// Gets the type that exports the current feature.
        /// </summary>
        Type ImplementingType
        {
            get;
        }
    }
}
