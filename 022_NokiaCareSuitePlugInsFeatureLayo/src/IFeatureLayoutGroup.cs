using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.FeatureLayoutConfigurationReader
{
    /// <summary>
    /// An interface for representing a group of features.
    /// The features can be represented also in feature groups.
    /// </summary>
    public interface IFeatureLayoutGroup
    {
        #region Properties

        /// <summary>
        /// Returns the name of the feature group.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Returns a list of fearures in the feature group.
        /// </summary>
        ReadOnlyCollection<string> Features { get; }

        /// <summary>
        /// Returns the list of feature groups in the feature group.
        /// </summary>
        ReadOnlyCollection<IFeatureLayoutGroup> FeatureLayoutGroups { get; }

        #endregion Properties
    }
}
