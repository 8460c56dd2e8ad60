/*
 * Keeps the features supplied by a set of modules in step with the selected product and
 * connection, and lets callers switch features on and off or override their support. Every change
 * follows the same path. The feature is recomputed through the feature utility for the current
 * product type and name, and the owning module's copy is replaced. The old and new pair is then
 * handed to the utility, and the module and this host's FeatureUpdated subscribers are told about
 * it. Modules and the support constraint must be set before Initialize, which passes the
 * constraint to the utility, subscribes to product and connection events and computes the first
 * state.
 */
namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Collections.Generic;
    using Nokia.CareSuite.Configuration.ApplicationConfiguration;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;
    using Nokia.CareSuite.PlugIns.ProductSelection;
    using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;

    /// <summary>
    /// Exported both as the host and as the source of support overrides that the feature utility
    /// queries.
    /// </summary>
    [Export(typeof(IFeatureHost)), Export(typeof(IFeatureSupportOverrides))]
    public sealed class FeatureHost : IFeatureHost, IFeatureSupportOverrides
    {
        private readonly ISelectedProduct selectedProduct;
        private readonly ISelectedConnection selectedConnection;
        private readonly IFeatureUtility featureUtility;
        /// <summary>
        /// Serialises feature recomputation and module updates; a locked method may call another
        /// locked method on the same thread, which Monitor allows.
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// Names of features whose support is currently overridden, read through
        /// IFeatureSupportOverrides.
        /// </summary>
        private readonly FeatureSupportOverrideLookup featureSupportOverrideLookup =
            new FeatureSupportOverrideLookup();

        /// <summary>
        /// Selected implementation per feature name; an entry can hold null after an override has
        /// been cleared.
        /// </summary>
        private readonly Dictionary<string, FeatureImplementation> featureSupportOverrideImplementationLookup =
            new Dictionary<string, FeatureImplementation>();

        private IFeatureSupportConstraint featureSupportConstraint;
        /// <summary>
        /// Starts empty so that lookups and updates do nothing, rather than fail, before modules
        /// are supplied.
        /// </summary>
        private IEnumerable<FeatureHostModule> modules = Enumerable.Empty<FeatureHostModule>();

        /// <summary>
        /// Container entry point: it runs through the chained constructors, snapshots the modules,
        /// folds the imported constraints into one and then initializes, so no further setup call
        /// is needed.
        /// </summary>
        [ImportingConstructor]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FeatureHost(
            IApplicationConfiguration applicationConfiguration,
            IProductSupportConfigurationReader productSupportConfigurationReader,
            IFeatureSupportConfigurationReader featureSupportConfigurationReader,
            ISelectedProduct selectedProduct,
            ISelectedConnection selectedConnection,
            [ImportMany] IEnumerable<FeatureHostModule> modules,
            [ImportMany] IEnumerable<IFeatureSupportConstraint> constraints)
            : this(
                applicationConfiguration,
                productSupportConfigurationReader,
                featureSupportConfigurationReader,
                selectedProduct,
                selectedConnection)
        {
            this.modules = modules.ToArray();

            var accumulatedConstraints = new List<IFeatureSupportConstraint>();
            
            // With no constraints the null-object seed is returned, and with one constraint A the
            // result is A itself. For A then B, the first step returns A and the second sees a
            // non-null accumulator and returns a composite over the list, which by then holds A
            // and B. Each later step builds a new composite over the growing list.
            SetFeatureSupportConstraint(constraints
                .Aggregate((IFeatureSupportConstraint)NullFeatureSupportConstraint.Instance,
                    (acc, c) =>
                    {
                        accumulatedConstraints.Add(c);

                        if (acc != NullFeatureSupportConstraint.Instance)
                        {
                            return new CompositeFeatureSupportConstraint(accumulatedConstraints);
                        }

                        return c;
                    }));

            Initialize();
        }

        /// <summary>
        /// Builds its own FeatureUtility and registers this host with it as the override source.
        /// This path does not call Initialize, so callers set the modules and the constraint and
        /// then call it themselves.
        /// </summary>
        public FeatureHost(
            IApplicationConfiguration applicationConfiguration,
            IProductSupportConfigurationReader productSupportConfigurationReader,
            IFeatureSupportConfigurationReader featureSupportConfigurationReader,
            ISelectedProduct selectedProduct,
            ISelectedConnection selectedConnection)
            : this(
                new FeatureUtility(
                    applicationConfiguration,
                    productSupportConfigurationReader,
                    featureSupportConfigurationReader),
                selectedProduct,
                selectedConnection)
        {
            ((FeatureUtility)featureUtility).SetFeatureSupportOverrides(this);
        }

        /// <summary>
        /// All three collaborators are required; both other constructors end here.
        /// </summary>
        internal FeatureHost(
            IFeatureUtility featureUtility,
            ISelectedProduct selectedProduct,
            ISelectedConnection selectedConnection)
        {
            if (featureUtility == null)
            {
                throw new ArgumentNullException("featureUtility");
            }

            if (selectedProduct == null)
            {
                throw new ArgumentNullException("selectedProduct");
            }

            if (selectedConnection == null)
            {
                throw new ArgumentNullException("selectedConnection");
            }

            this.featureUtility = featureUtility;
            this.selectedProduct = selectedProduct;
            this.selectedConnection = selectedConnection;
        }

        public event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated;

        /// <summary>
        /// Stores the sequence without copying it, so it is enumerated again on every lookup and
        /// update. Set it before Initialize so that each module is given this host.
        /// </summary>
        public void SetModules(IEnumerable<FeatureHostModule> modules)
        {
            if (modules == null)
            {
                throw new ArgumentNullException("modules");
            }

            this.modules = modules;
        }

        /// <inheritdoc/>
        public Feature GetFeature(string featureName)
        {
            // Asks the modules in order and returns the first match, or null when no module knows
            // the name.
            return modules.Select(m => m.GetFeature(featureName)).FirstOrDefault(f => f != null);
        }

        /// <inheritdoc/>
        public ReadOnlyCollection<Feature> GetFeatures()
        {
            // Flattens every module's features into a read-only snapshot array.
            return Array.AsReadOnly(modules.SelectMany(m => m.GetFeatures()).ToArray());
        }

        /// <inheritdoc/>
        public void SetIsActive(string featureName, bool isActive)
        {
            if (featureName == null)
            {
                throw new ArgumentNullException("featureName");
            }

            lock (syncRoot)
            {
                // An unknown name is ignored without error, and so is a request that would not
                // change the active flag.
                var module = GetModule(featureName);

                if (module == null)
                {
                    return;
                }

                var oldFeature = module.GetFeature(featureName);

                if (oldFeature == null || oldFeature.IsActive == isActive)
                {
                    return;
                }

                // Only switching on affects other features: every active feature of the same
                // module is mapped to a copy with IsActive false, while switching off deactivates
                // nothing else. Example: with A active, activating B maps A to an inactive A. B
                // itself is not in the map because it was inactive.
                var featuresToDeactivate = !oldFeature.IsActive && isActive 
                    ? GetFeaturesToDeactivate(module) 
                    : new Dictionary<Feature, Feature>();

                // Copies the feature with only the active flag changed, then lets the utility
                // recompute the rest for the current product.
                var interimFeature = new Feature(
                    oldFeature.Name,
                    oldFeature.DisplayName,
                    oldFeature.Icon,
                    oldFeature.Implementations,
                    oldFeature.CurrentImplementation,
                    oldFeature.IsSupported,
                    isActive);

                var newFeature = featureUtility.GetUpdatedFeature(
                    interimFeature,
                    selectedProduct.ProductType,
                    selectedProduct.ProductName);

                module.UpdateFeaturesInternal(featuresToDeactivate);
                module.UpdateFeatureInternal(oldFeature, newFeature);

                UpdateFeatureInstances(featuresToDeactivate);
                UpdateFeatureInstance(oldFeature, newFeature);

                // Adding the target to the same map lets one loop notify the deactivated features
                // and the target together. The key cannot clash, because the map holds only
                // features that were active and the target was not.
                featuresToDeactivate.Add(oldFeature, newFeature);

                NotifyFeaturesUpdated(featuresToDeactivate, module);
            }
        }

        /// <summary>
        /// Turns off every active feature in each module and sends notifications, without
        /// recomputing support through the utility.
        /// </summary>
        public void OnApplicationExiting()
        {
            foreach (var module in modules)
            {
                var featuresToDeactivate = GetFeaturesToDeactivate(module);

                module.UpdateFeaturesInternal(featuresToDeactivate);

                UpdateFeatureInstances(featuresToDeactivate);

                NotifyFeaturesUpdated(featuresToDeactivate, module);
            }
        }

        /// <summary>
        /// Each module is tied to this host before the first update. The utility gets the
        /// null-object when no constraint was set. Both connection events share one handler.
        /// </summary>
        public void Initialize()
        {
            lock (syncRoot)
            {
                foreach (var module in modules)
                {
                    module.SetFeatureHost(this);
                }

                featureUtility.SetFeatureSupportConstraint(featureSupportConstraint ?? NullFeatureSupportConstraint.Instance);

                selectedProduct.ProductTypeChanged += HandleProductTypeChanged;
                selectedConnection.ConnectionChanged += HandleConnectionChanged;
                selectedConnection.ConnectionUpdated += HandleConnectionChanged;
                UpdateFeatures();
            }
        }

        /// <summary>
        /// Takes effect only through Initialize, which forwards it to the utility.
        /// </summary>
        public void SetFeatureSupportConstraint(IFeatureSupportConstraint constraint)
        {
            featureSupportConstraint = constraint;
        }

        /// <summary>
        /// Updates support of all features.
        /// </summary>
        public void UpdateFeatures()
        {
            lock (syncRoot)
            {
                UpdateFeatures(selectedProduct.ProductType, selectedProduct.ProductName);
            }
        }

        /// <summary>
        /// True only after SetSelectedImplementation gave a non-null implementation for a feature
        /// found in a module, and until it is cleared again.
        /// </summary>
        bool IFeatureSupportOverrides.IsFeatureSupportOverridden(string featureName)
        {
            if (featureName == null)
            {
                throw new ArgumentNullException("featureName");
            }

            lock (syncRoot)
            {
                return featureSupportOverrideLookup.Contains(featureName);
            }
        }

        /// <summary>
        /// Returns null both for an unknown name and for a cleared override.
        /// </summary>
        FeatureImplementation IFeatureSupportOverrides.GetSelectedImplementation(string featureName)
        {
            if (!featureSupportOverrideImplementationLookup.ContainsKey(featureName))
            {
                return null;
            }

            return featureSupportOverrideImplementationLookup[featureName];
        }

        /// <summary>
        /// Stores the choice even when it is null, then turns the support override on for a
        /// non-null implementation and off for null.
        /// </summary>
        void IFeatureSupportOverrides.SetSelectedImplementation(string featureName, FeatureImplementation selectedImplementation)
        {
            featureSupportOverrideImplementationLookup[featureName] = selectedImplementation;

            SetIsFeatureSupportOverridden(featureName, (selectedImplementation != null) ? true : false);
        }

        private void SetIsFeatureSupportOverridden(string featureName, bool isSupportOverridden)
        {
            lock (syncRoot)
            {
                var module = GetModule(featureName);

                if (module == null)
                {
                    return;
                }

                var oldFeature = module.GetFeature(featureName);

                if (oldFeature == null)
                {
                    return;
                }

                // Adding a key that is already present throws in a KeyedCollection, hence the
                // Contains check; removing an absent name just returns false.
                if (isSupportOverridden && !featureSupportOverrideLookup.Contains(featureName))
                {
                    featureSupportOverrideLookup.Add(featureName);
                }
                else if (!isSupportOverridden)
                {
                    featureSupportOverrideLookup.Remove(featureName);
                }

                // Recomputes support with the override state just changed. If the result equals
                // the old feature, nothing is replaced or raised.
                var newFeature = featureUtility.GetUpdatedFeature(oldFeature, selectedProduct.ProductType,
                    selectedProduct.ProductName);

                if (oldFeature == newFeature)
                {
                    return;
                }

                module.UpdateFeatureInternal(oldFeature, newFeature);
                UpdateFeatureInstance(oldFeature, newFeature);

                var updateEventArgs = new FeatureUpdatedEventArgs(oldFeature, newFeature);
                module.NotifyFeatureUpdated(updateEventArgs);
                OnFeatureUpdated(updateEventArgs);
            }
        }

        /// <summary>
        /// The owner is the first module whose GetFeature returns non-null, in the same order
        /// GetFeature uses.
        /// </summary>
        private FeatureHostModule GetModule(string featureName)
        {
            return modules.FirstOrDefault(module => module.GetFeature(featureName) != null);
        }

        private void UpdateFeatureInstance(Feature oldFeature, Feature newFeature)
        {
            featureUtility.UpdateInstance(oldFeature, newFeature);
        }

        /// <summary>
        /// Hands each old and new pair to the utility in turn.
        /// </summary>
        private void UpdateFeatureInstances(IEnumerable<KeyValuePair<Feature, Feature>> updatedFeatures)
        {
            foreach (var updatedFeature in updatedFeatures)
            {
                featureUtility.UpdateInstance(updatedFeature.Key, updatedFeature.Value);
            }
        }

        /// <summary>
        /// For each pair, the module's own notification runs before this host's FeatureUpdated
        /// event.
        /// </summary>
        private void NotifyFeaturesUpdated(
            IEnumerable<KeyValuePair<Feature, Feature>> features, FeatureHostModule module)
        {
            foreach (var updateEventArgs in features.Select(
                f => new FeatureUpdatedEventArgs(f.Key, f.Value)))
            {
                module.NotifyFeatureUpdated(updateEventArgs);
                OnFeatureUpdated(updateEventArgs);
            }
        }

        private void OnFeatureUpdated(FeatureUpdatedEventArgs args)
        {
            // Copying the delegate stops a handler that unsubscribes on another thread from making
            // the field null between the check and the call.
            var cached = FeatureUpdated;

            if (cached != null)
            {
                cached(this, args);
            }
        }

        /// <summary>
        /// Maps each active feature of the module to a copy that differs only in IsActive being
        /// false; returns an empty dictionary when none is active.
        /// </summary>
        private Dictionary<Feature, Feature> GetFeaturesToDeactivate(IFeatureHostModule module)
        {
            return module.GetFeatures().Where(f => f.IsActive).ToDictionary(
                f => f,
                f => new Feature(
                    f.Name,
                    f.DisplayName,
                    f.Icon,
                    f.Implementations,
                    f.CurrentImplementation,
                    f.IsSupported,
                    false));
        }

        /// <summary>
        /// Uses the product carried by the event rather than re-reading the selected product.
        /// </summary>
        private void HandleProductTypeChanged(object sender, SelectedProductEventArgs args)
        {
            lock (syncRoot)
            {
                UpdateFeatures(args.ProductType, args.ProductName);
            }
        }

        /// <summary>
        /// Serves both ConnectionChanged and ConnectionUpdated, and goes through the public
        /// UpdateFeatures to read the current product and take the lock.
        /// </summary>
        private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs args)
        {
            UpdateFeatures();
        }

        /// <summary>
        /// Callers hold the lock. For each module it recomputes every feature and keeps only the
        /// pairs that compare unequal, so unchanged features are neither replaced nor announced.
        /// Example: three features where only one changes support give a one-entry map and one
        /// event.
        /// </summary>
        private void UpdateFeatures(string productType, string productName)
        {
            foreach (var module in modules)
            {
                var features = module.GetFeatures();

                var updatedFeatures = features
                    .Select(f => new
                    {
                        Feature = f,
                        UpdatedFature = featureUtility.GetUpdatedFeature(f, productType, productName)
                    })
                    .Where(p => p.Feature != p.UpdatedFature)
                    .ToDictionary(p => p.Feature, p => p.UpdatedFature);

                module.UpdateFeaturesInternal(updatedFeatures);

                UpdateFeatureInstances(updatedFeatures);

                NotifyFeaturesUpdated(updatedFeatures, module);
            }
        }

        /// <summary>
        /// A set of names keyed by the name itself, so Contains and Remove work by string.
        /// </summary>
        private class FeatureSupportOverrideLookup : KeyedCollection<string, string>
        {
            protected override string GetKeyForItem(string item)
            {
                return item;
            }
        }
    }
}
