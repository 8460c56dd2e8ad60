/*
 * Holds the display name of a feature's header row, which the view shows above that feature's
 * implementation rows.
 */
using System;

namespace Nokia.CareSuite.PlugIns.FeatureSupport
{
    internal sealed class FeatureListItem
    {
        private readonly String featureDisplayName;

        public FeatureListItem(String displayName)
        {
            featureDisplayName = displayName;
        }

        public String FeatureDisplayName
        {
            get
            {
                return featureDisplayName;
            }
        }
    }
}
