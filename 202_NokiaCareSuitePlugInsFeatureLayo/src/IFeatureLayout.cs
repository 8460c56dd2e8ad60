/*
 * Exposes the current product's feature tree, announces each rebuild, and switches the catch-all
 * group for unlisted features on or off.
 */
using System;

namespace Nokia.CareSuite.PlugIns.FeatureLayout
{
    public interface IFeatureLayout
    {
        event EventHandler<FeatureGroupEventArgs> FeatureGroupChanged;

        IFeatureGroup FeatureGroup { get; }

        bool AddFeaturesWithoutLayout { get; set; }
    }
}
