/*
 * Contract the presenter uses on the feature selection model: the laid-out feature group, the
 * activation of a feature by name, and the events for updated features and a changed layout.
 */
namespace Nokia.CareSuite.PlugIns.FeatureSelection
{
    using System;
    using Nokia.CareSuite.PlugIns.FeatureHost;
    using Nokia.CareSuite.PlugIns.FeatureLayout;

    internal interface IFeatureSelectionModel
    {
        event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated;

        event EventHandler<FeatureGroupEventArgs> FeatureGroupChanged;

        IFeatureGroup GetFeaturesGroup();

        void ActivateFeature(string featureName);
    }
}
