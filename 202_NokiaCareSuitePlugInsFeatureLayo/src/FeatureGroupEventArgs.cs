/*
 * Carries the newly rebuilt root feature group to handlers of a layout change.
 */
using System;

namespace Nokia.CareSuite.PlugIns.FeatureLayout
{
    public class FeatureGroupEventArgs : EventArgs
    {
        public FeatureGroupEventArgs(IFeatureGroup featureGroup)
        {
            FeatureGroup = featureGroup;
        }

        public IFeatureGroup FeatureGroup { get; set; }
    }
}
