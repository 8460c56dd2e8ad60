/*
 * Holds one mutable node of the feature layout tree: a name, an ordered list of feature strings
 * and a list of child groups. The reader fills it through AddFeature and AddFeatureGroup, and
 * callers see it read-only through IFeatureLayoutGroup.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.FeatureLayoutConfigurationReader
{
    /// <summary>
    /// This class represents one feature group. 
    /// </summary>
    internal class FeatureLayoutGroup: IFeatureLayoutGroup
    {
        #region Fields
        /// <summary>
        /// Starts empty, so a group with no Name attribute, like the root, reports an empty name
        /// unless null is assigned.
        /// </summary>
        private string name = string.Empty;
        private readonly List<string> features;
        private readonly List<IFeatureLayoutGroup> featureLayoutGroups;
        #endregion

        #region Constructors
        public FeatureLayoutGroup()
        {
            features = new List<string>();
            featureLayoutGroups = new List<IFeatureLayoutGroup>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each call returns a new read-only wrapper over the live list, not a copy, so later
        /// additions show through it.
        /// </summary>
        public ReadOnlyCollection<string> Features
        {
            get { return new ReadOnlyCollection<string>(features); }
        }

        public ReadOnlyCollection<IFeatureLayoutGroup> FeatureLayoutGroups
        {
            get { return new ReadOnlyCollection<IFeatureLayoutGroup>(featureLayoutGroups); }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        #endregion
        
        #region Methods
        /// <summary>
        /// No check for duplicates or null; entries keep insertion order.
        /// </summary>
        public void AddFeature(string feature)
        {
            features.Add(feature);
        }

        /// <summary>
        /// Takes the concrete type, so only FeatureLayoutGroup instances can be added, though they
        /// are stored as IFeatureLayoutGroup.
        /// </summary>
        public void AddFeatureGroup(FeatureLayoutGroup featureGroup)
        {
            featureLayoutGroups.Add(featureGroup);
        }
        #endregion
    }
}
