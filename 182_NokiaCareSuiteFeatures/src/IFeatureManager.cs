/*
 * Contract for loading features, listing their support for the selected product and switching
 * their implementations on and off. It has events for activation, deactivation and changes in
 * support state.
 */
using System;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.Features
{
    [Obsolete]
    public interface IFeatureManager
    {
        event EventHandler<EventArgs> FeaturesStateChanged;

        event EventHandler<FeatureInfoEventArgs> FeatureActivated;

        event EventHandler<FeatureInfoEventArgs> FeatureActivating;

        event EventHandler<FeatureInfoEventArgs> FeatureDeactivated;

        ReadOnlyCollection<FeatureInfo> GetFeaturesState();

        void Initialize();

        void ActivateFeature(string featureName);

        void DeactivateFeature(string featureName, string productAdaptationName);

        void DeactivateUnsupportedFeatureImplementation(string featureName);

        void SwithActiveFeatureImplementation();
    }
}
