/*
 * Holds one implementation row of the feature list: its display name, the implementation object in
 * UserState, and its supported, forced and selected flags.
 */
using System;

namespace Nokia.CareSuite.PlugIns.FeatureSupport
{
    internal class FeatureImplementationListItem
    {
        public FeatureImplementationListItem(String name, Object userState)
        {
            Name = name;
            UserState = userState;
        }

        public Object UserState { get; private set; }

        public String Name { get; private set; }

        public Boolean IsSupported { get; set; }

        public Boolean IsSupportForced { get; set; }

        public Boolean IsSelected { get; set; }
    }
}
