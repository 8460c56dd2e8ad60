namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;


    /// <summary>
    /// Represents a facade to the configured application features.
    /// </summary>
    public class FeatureHostModule : IFeatureHostModule
    {
        private readonly IFeatureCatalog featureCatalog;
        private readonly FeatureCollection featureCollection = new FeatureCollection();
        private readonly object syncRoot = new object();

        private IFeatureHost featureHost;
        private ReadOnlyCollection<Feature> cachedFeatures;


        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureHostModule"/> class.
        /// </summary>
        /// <param name="featureCatalog">A feature catalog.</param>
        public FeatureHostModule(IFeatureCatalog featureCatalog)
        {
            if (featureCatalog == null)
            {
                throw new ArgumentNullException("featureCatalog");
            }

            this.featureCatalog = featureCatalog;
        }


        #region Implementation of IFeatureHostModule

        /// <summary>
        /// Occurs when a feature has been updated.
        /// </summary>
        /// <remarks>
        /// This event does not indicate that the updated feature is currently active.
        /// </remarks>
        public event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated;


        /// <summary>
        /// Occurs when the currently active feature has been updated.
        /// </summary>
        public event EventHandler<FeatureUpdatedEventArgs> ActiveFeatureUpdated;


        /// <summary>
        /// Let's the module know that the features have changed.
        /// </summary>
        /// <remarks>
        /// The Feature Host calls this method and in turn this method sets-up an inner structure for getting the features.
        /// The features are updated during runtime when the user interacts with the user interface - before that, Feature Host
        /// and plug-ins setup an initial state / active feature for each Feature by applying the country configuration.
        /// </remarks>
        public void Initialize()
        {
            cachedFeatures = null;
            this.featureCollection.Clear();
            foreach (Feature detectedFeature in this.featureCatalog.GetFeatures())
            {
                this.featureCollection.Add(detectedFeature);
            }
        }


        /// <summary>
        /// Let's the module know that a certain plug-in has been updated.
        /// </summary>
        /// <param name="args">A FeatureUpdatedEventArgs that contains the event data.</param>
        /// <remarks>
        /// This method is called by <c>FeatureHost</c> - Feature Host is in turn, notified by the module manager
        /// when a plug-in has been udpated.
        /// </remarks>
        public void NotifyFeatureUpdated(FeatureUpdatedEventArgs args)
        {
            OnFeatureUpdated(args);

            bool featureHasBeenDisabled = args.OldFeature.IsActive != args.NewFeature.IsActive;
            bool activeImplementationChanged = args.NewFeature.IsActive && args.OldFeature.CurrentImplementation != args.NewFeature.CurrentImplementation;

            if (featureHasBeenDisabled || activeImplementationChanged)
            {
                OnActiveFeatureUpdated(args);
            }
        }


        ///<summary>
        ///Sets the given feature <paramref name="isActive"/>.
        ///</summary>
        ///<param name="featureName">Name of the feature to set <paramref name="isActive"/>.</param>
        ///<param name="isActive">Whether the feature will be active.</param>
        ///<remarks>This method will save the changes.</remarks>
        public void SetIsActive(string featureName, bool isActive)
        {
            this.featureHost.SetIsActive(featureName, isActive);
        }


        /// <summary>
        /// Gets the catalog of features.
        /// </summary>
        /// <returns>A list of features.</returns>
        public ReadOnlyCollection<Feature> GetFeatures()
        {
            ReadOnlyCollection<Feature> result = this.cachedFeatures;
            if (result == null)
            {
                lock (this.syncRoot)
                {
                    result = this.cachedFeatures;
                    if (result == null)
                    {
                        var features = new Feature[this.featureCollection.Count];
                        this.featureCollection.CopyTo(features, 0);
                        result = Array.AsReadOnly(features);
                        this.cachedFeatures = result;
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Gets the <see cref="Feature"/> specified by <paramref name="featureName"/>.
        /// </summary>
        /// <param name="featureName">Feature Name.</param>
        /// <returns>The feature, or <c>null</c> if there is no corresponding feature for <paramref name="featureName"/>.</returns>
        public Feature GetFeature(string featureName)
        {
            lock (this.syncRoot)
            {
                Feature feature;
                this.featureCollection.TryGetValue(featureName, out feature);
                return feature;
            }
        }


        /// <summary>
        /// Updates the given <paramref name="featuresToUpdate"/> in this feature host instance.
        /// </summary>
        /// <param name="featuresToUpdate">Features to be updated.</param>
        public void UpdateFeaturesInternal(IEnumerable<KeyValuePair<Feature, Feature>> featuresToUpdate)
        {
            this.cachedFeatures = null;

            foreach (var feature in featuresToUpdate)
            {
                this.UpdateFeatureInternal(feature.Key, feature.Value);
            }
        }


        /// <summary>
        /// Updates the given <paramref name="oldFeature"/> in this feature host instance with <paramref name="newFeature"/>.
        /// </summary>
        /// <param name="oldFeature">Feature to be updated.</param>
        /// <param name="newFeature">Updated feature.</param>
        public void UpdateFeatureInternal(Feature oldFeature, Feature newFeature)
        {
            lock (this.syncRoot)
            {
                int index = this.featureCollection.IndexOf(oldFeature);
                this.featureCollection[index] = newFeature;
                this.cachedFeatures = null;
            }
        }


        /// <summary>
        /// Sets the <paramref name="featureHost"/> to communicate with.
        /// </summary>
        /// <param name="featureHost">Feature Host to communicate to.</param>
        internal void SetFeatureHost(IFeatureHost featureHost)
        {
            this.featureHost = featureHost;
        }
        #endregion


        private void OnFeatureUpdated(FeatureUpdatedEventArgs args)
        {
            EventHandler<FeatureUpdatedEventArgs> featureUpdated = this.FeatureUpdated;
            if (featureUpdated != null)
            {
                featureUpdated(this, args);
            }
        }


        private void OnActiveFeatureUpdated(FeatureUpdatedEventArgs args)
        {
            EventHandler<FeatureUpdatedEventArgs> featureUpdated = this.ActiveFeatureUpdated;
            if (featureUpdated != null)
            {
                featureUpdated(this, args);
            }
        }


        #region Nested type: FeatureCollection

        private class FeatureCollection : KeyedCollection<string, Feature>
        {
            public bool TryGetValue(string featureName, out Feature feature)
            {
                if (this.Dictionary == null)
                {
                    feature = null;
                    return false;
                }

                return this.Dictionary.TryGetValue(featureName, out feature);
            }


            protected override string GetKeyForItem(Feature feature)
            {
                return feature.Name;
            }
        }

        #endregion
    }
}
