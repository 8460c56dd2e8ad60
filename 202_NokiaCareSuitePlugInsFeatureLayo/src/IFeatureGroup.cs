/*
 * Read-only view of one tree node: its name, its features and its child groups, each kept in
 * layout order.
 */
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.FeatureLayout
{
    public interface IFeatureGroup
    {
        ReadOnlyCollection<Feature> Features { get; }

        ReadOnlyCollection<IFeatureGroup> FeatureGroups { get; }

        string Name { get; set; }
    }
}
