/*
 * Carries the FeatureInfo entry that an activation or deactivation event refers to.
 */
using System;

namespace Nokia.CareSuite.Features
{
    [Obsolete]
    public sealed class FeatureInfoEventArgs : EventArgs
    {
        public FeatureInfoEventArgs(FeatureInfo featureInfo)
        {
            FeatureInfo = featureInfo;
        }

        public FeatureInfo FeatureInfo { get; private set; }
    }
}
