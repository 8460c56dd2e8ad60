/*
 * Merges a feature host and a feature layout into one selection model. It serves the layout's
 * current group, sends activation requests to the host, and re-raises the events of both sources
 * with itself as sender.
 */
namespace Nokia.CareSuite.PlugIns.FeatureSelection
{
    using System;
    using Nokia.CareSuite.PlugIns.FeatureHost;
    using Nokia.CareSuite.PlugIns.FeatureLayout;

    internal sealed class FeatureSelectionModel : IFeatureSelectionModel
    {
        private readonly IFeatureHostModule featureHostModule;
        private readonly IFeatureLayout featureLayout;

        public FeatureSelectionModel(IFeatureHostModule featureHostModule, IFeatureLayout featureLayout)
        {
            // A null argument throws NullReferenceException here, before either field is assigned.
            featureHostModule.FeatureUpdated += HandleFeatureUpdated;
            featureLayout.FeatureGroupChanged += HandleFeatureGroupChanged;

            this.featureHostModule = featureHostModule;
            this.featureLayout = featureLayout;
        }

        public event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated;
        public event EventHandler<FeatureGroupEventArgs> FeatureGroupChanged;

        public IFeatureGroup GetFeaturesGroup()
        {
            return featureLayout.FeatureGroup;
        }
        
        public void ActivateFeature(string featureName)
        {
            // This only ever sets the active flag to true; nothing in this class clears it.
            featureHostModule.SetIsActive(featureName, true);
        }

        private void HandleFeatureUpdated(object sender, FeatureUpdatedEventArgs e)
        {
            OnFeatureUpdated(e);
        }

        private void HandleFeatureGroupChanged(object sender, FeatureGroupEventArgs e)
        {
            OnFeatureGroupChanged(e);
        }

        private void OnFeatureUpdated(FeatureUpdatedEventArgs e)
        {
            // Copying the delegate to a local means a subscriber that detaches between the null
            // check and the call cannot cause a null invocation.
            var handler = FeatureUpdated;
            if (handler != null) handler(this, e);
        }

        private void OnFeatureGroupChanged(FeatureGroupEventArgs e)
        {
            var handler = FeatureGroupChanged;
            if (handler != null) handler(this, e);
        }
    }
}
