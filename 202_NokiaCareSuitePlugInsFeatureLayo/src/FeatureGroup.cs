/*
 * Mutable tree node holding a name, an ordered list of features and an ordered list of child
 * groups. The layout builder fills it through the add and insert methods, while consumers reach it
 * only through the read-only IFeatureGroup views.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.FeatureLayout
{
    internal class FeatureGroup : IFeatureGroup
    {
        /// <summary>
        /// Starts as an empty string, so Name is not null unless a caller sets it to null.
        /// </summary>
        private string name = string.Empty;
        private readonly List<Feature> features;
        private readonly List<IFeatureGroup> featureGroups;

        public FeatureGroup()
        {
            features = new List<Feature>();
            featureGroups = new List<IFeatureGroup>();
        }

        public ReadOnlyCollection<Feature> Features
        {
            // Each read wraps the live list, so the view shows later additions but callers cannot
            // change it.
            get { return new ReadOnlyCollection<Feature>(features); }
        }

        public ReadOnlyCollection<IFeatureGroup> FeatureGroups
        {
            get { return new ReadOnlyCollection<IFeatureGroup>(featureGroups); }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public void AddFeature(Feature feature)
        {
            features.Add(feature);
        }

        public void AddFeatureGroup(FeatureGroup featureGroup)
        {
            featureGroups.Add(featureGroup);
        }

        /// <summary>
        /// The index follows List.Insert rules: it must be from 0 to the current count, or
        /// ArgumentOutOfRangeException is thrown.
        /// </summary>
        public void InsertFeatureGroup(int index, FeatureGroup featureGroup)
        {
            featureGroups.Insert(index, featureGroup);
        }
    }
}
