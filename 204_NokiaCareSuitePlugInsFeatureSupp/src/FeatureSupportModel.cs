/*
 * Adapts the feature host and the support override store to the presenter. Feature lists and
 * support state are read from the host. Forced selections are recorded in the override store and
 * are handed, together with the host, to the writer on save. Host feature updates are re-raised as
 * this object's own FeatureUpdated event, with the model as sender.
 */
using System;
using System.Collections.ObjectModel;
using Nokia.CareSuite.PlugIns.FeatureHost;

namespace Nokia.CareSuite.PlugIns.FeatureSupport
{
    internal sealed class FeatureSupportModel : IFeatureSupportModel
    {
        private readonly IFeatureHost featureHost;
        private readonly IFeatureSupportOverrides featureSupportOverrides;
        private readonly IFeatureSupportOverridesWriter featureSupportOverridesWriter;
        
        public FeatureSupportModel(IFeatureHost featureHost,
                                   IFeatureSupportOverrides featureSupportOverrides,
                                   IFeatureSupportOverridesWriter featureSupportOverridesWriter)
        {
            // All three dependencies are checked up front, so later members can use them without
            // null checks.
            if (featureHost == null) throw new ArgumentNullException("featureHost");
            if (featureSupportOverrides == null) throw new ArgumentNullException("featureSupportOverrides");
            if (featureSupportOverridesWriter == null) throw new ArgumentNullException("featureSupportOverridesWriter");
            
            this.featureHost = featureHost;
            // Host updates reach the presenter only through this subscription and
            // OnFeatureUpdated.
            this.featureHost.FeatureUpdated += new EventHandler<FeatureUpdatedEventArgs>(HandleFeatureUpdated);

            this.featureSupportOverrides = featureSupportOverrides;
            this.featureSupportOverridesWriter = featureSupportOverridesWriter;
        }

        public event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated;

        public ReadOnlyCollection<Feature> GetFeatures()
        {
            ReadOnlyCollection<Feature> features = featureHost.GetFeatures();
          
            return features;
        }

        public void SaveFeatureSupportOverrides()
        {
            featureSupportOverridesWriter.Write(featureSupportOverrides, featureHost);
        }

        public void SetFeatureImplementationSupportOverride(FeatureImplementation implementation)
        {
            featureSupportOverrides.SetSelectedImplementation(implementation.FeatureName, implementation);
        }

        public Boolean IsFeatureImplementationSupportOverridden(FeatureImplementation implementation)
        {
            // True only when the override store's selection for this implementation's feature name
            // equals this implementation under ==. It is false when no selection is stored for
            // that name.
            return featureSupportOverrides.GetSelectedImplementation(implementation.FeatureName) == implementation;
        }

        public Boolean IsFeatureImplementationSupported(FeatureImplementation implementation)
        {
            // Support means the feature is supported and this implementation is its current one,
            // so at most one implementation per feature reports true.
            Feature feature = featureHost.GetFeature(implementation.FeatureName);

            return feature.IsSupported && feature.CurrentImplementation == implementation;
        }

        public void ResetFeatureSupportOverride(Feature feature)
        {
            // Stores null as the feature's selected implementation. The presenter calls this for
            // each feature that has no forced row.
            featureSupportOverrides.SetSelectedImplementation(feature.Name, null);
        }

        private void HandleFeatureUpdated(Object sender, FeatureUpdatedEventArgs args)
        {
            OnFeatureUpdated(args);
        }

        private void OnFeatureUpdated(FeatureUpdatedEventArgs args)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler<FeatureUpdatedEventArgs> handler = FeatureUpdated;
            if (handler != null) handler(this, args);
        }
    }
}
