/*
 * Tracks features contributed by plug-ins, where one feature name can have several
 * implementations, one per product adaptation. Initialize builds the list from plug-in attributes.
 * The selected product type then decides which entries are supported: the product configuration
 * decides, unless the name is in the override set. Product type changes arrive through the handler
 * registered in the constructor; they recompute support and raise FeaturesStateChanged. Activation
 * and deactivation call the plug-in instance when it implements IActivatable, flip IsActive and
 * raise events around each change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Nokia.CareSuite.Configuration;
using Nokia.CareSuite.Features.Properties;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.Features
{
    [PlugIn]
    [Obsolete]
    public sealed class FeatureManager : IFeatureManager, IFeatureSupportOverrides
    {
        private readonly ISelectedProduct selectedProduct;

        private readonly IProductConfiguration productConfiguration;

        private readonly IPlugInManager plugInManager;

        /// <summary>
        /// Names of features forced to be supported whatever the configuration says; it is keyed by
        /// name, so one entry covers every adaptation of that feature.
        /// </summary>
        private readonly FeatureSupportOverrideLookup featureOverrides = new FeatureSupportOverrideLookup();

        public FeatureManager(ISelectedProduct selectedProduct, IProductConfiguration productConfiguration, IPlugInManager plugInManager)
        {
            FeaturesList = new List<FeatureInfo>();

            this.selectedProduct = selectedProduct;
            this.productConfiguration = productConfiguration;
            this.plugInManager = plugInManager;
            // FeaturesList stays empty until Initialize is called, so a product change before that
            // updates nothing but still raises FeaturesStateChanged.
            this.selectedProduct.ProductTypeChanged += HandleSelectedProductTypeChanged;
        }

        public event EventHandler<EventArgs> FeaturesStateChanged;

        public event EventHandler<FeatureInfoEventArgs> FeatureActivated;

        public event EventHandler<FeatureInfoEventArgs> FeatureActivating;

        public event EventHandler<FeatureInfoEventArgs> FeatureDeactivated;

        /// <summary>
        /// Holds one entry per plug-in carrying a FeatureAttribute, so a feature name appears once
        /// per adaptation that implements it; activation and support updates change these entries
        /// in place.
        /// </summary>
        internal List<FeatureInfo> FeaturesList { get; set; }

        /// <summary>
        /// Builds a per-name view: one placeholder per distinct name, then copies in the data of
        /// entries whose adaptation matches the selected product's adaptation. With no product type
        /// or no adaptation name, the placeholders come back unchanged and all unsupported.
        /// </summary>
        public ReadOnlyCollection<FeatureInfo> GetFeaturesState()
        {
            if (string.IsNullOrEmpty(selectedProduct.ProductType))
            {
                return new ReadOnlyCollection<FeatureInfo>(GetEmptyItemForEveryFeature());
            }

            var productType = selectedProduct.ProductType;
            if (string.IsNullOrEmpty(productType))
            {
                return new ReadOnlyCollection<FeatureInfo>(GetEmptyItemForEveryFeature());
            }

            var productAdaptationName = GetProductAdaptationName();
            if (productAdaptationName == null)
            {
                return new ReadOnlyCollection<FeatureInfo>(GetEmptyItemForEveryFeature());
            }

            // Example: with entries Flash/A, Flash/B and Test/B, and adaptation "b" selected,
            // Flash takes its data from Flash/B and Test from Test/B. The match ignores case, and
            // if two entries of one name match, the later one wins.
            List<FeatureInfo> ret = GetEmptyItemForEveryFeature();
            FeatureInfo feature;
            foreach (var featureAdaptation in FeaturesList)
            {
                if (string.Equals(featureAdaptation.ProductAdaptationName, productAdaptationName, StringComparison.OrdinalIgnoreCase))
                {
                    // The names come from FeaturesList, so the placeholder that
                    // GetEmptyItemForEveryFeature built for this name is in ret.
                    feature = ret.Find(feature1 => feature1.Name == featureAdaptation.Name);
                    feature.ImplementationType = featureAdaptation.ImplementationType;
                    feature.ProductAdaptationName = featureAdaptation.ProductAdaptationName;
                    feature.IsSupported = featureAdaptation.IsSupported;
                    feature.IsActive = featureAdaptation.IsActive;
                }
            }

            return ret.AsReadOnly();
        }

        /// <summary>
        /// Acts only on the implementation for the selected product's adaptation. An unknown name,
        /// a missing match or an entry that is already active returns without raising any event.
        /// </summary>
        public void ActivateFeature(string featureName)
        {
            FeatureInfo featureInfo = FindFeatureInfo(featureName);
            if (featureInfo == null || featureInfo.IsActive)
            {
                return;
            }

            // Activating is raised before the plug-in is called and Activated after IsActive is
            // set, so handlers see the state before and after the change.
            OnFeatureActivating(new FeatureInfoEventArgs(featureInfo));
            ActivateFeature(featureInfo);
            OnFeatureActivated(new FeatureInfoEventArgs(featureInfo));
        }

        /// <summary>
        /// Unlike ActivateFeature, the caller names the adaptation, so any implementation can be
        /// deactivated, not only the current product's.
        /// </summary>
        public void DeactivateFeature(string featureName, string productAdaptationName)
        {
            FeatureInfo featureInfo = FindFeatureInfo(featureName, productAdaptationName);
            if (featureInfo != null && featureInfo.IsActive)
            {
                DeactivateFeature(featureInfo);
            }
        }

        /// <summary>
        /// Finds the active entries for the name and deactivates the first one whose adaptation
        /// differs from the current one, then stops. It does nothing when no adaptation name can be
        /// found.
        /// </summary>
        public void DeactivateUnsupportedFeatureImplementation(string featureName)
        {
            var productAdaptationName = GetProductAdaptationName();
            if (productAdaptationName == null)
            {
                return;
            }
            var deactiveFeatureImplementations = FindFeatureInfos(featureName, true);
            foreach (var featureInfo in deactiveFeatureImplementations)
            {
                if (!string.Equals(featureInfo.ProductAdaptationName, productAdaptationName, StringComparison.OrdinalIgnoreCase))
                {
                    DeactivateFeature(featureInfo);
                    return;
                }
            }
        }

        /// <summary>
        /// For each active entry, turns off the active implementation from another adaptation and
        /// activates the one for the current adaptation. Example: Flash/A is active and the product
        /// moves to adaptation B. Reaching Flash/A deactivates it and activates Flash/B. When the
        /// loop later reaches Flash/B, nothing from another adaptation is still active, and
        /// ActivateFeature returns early because Flash/B is already active.
        /// </summary>
        public void SwithActiveFeatureImplementation()
        {
            foreach (var featureInfo in FeaturesList)
            {
                if (featureInfo.IsActive)
                {
                    DeactivateUnsupportedFeatureImplementation(featureInfo.Name);
                    ActivateFeature(featureInfo.Name);
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch; clearing it first means a second call does not duplicate
        /// entries, though earlier IsActive flags are lost.
        /// </summary>
        public void Initialize()
        {
            FeaturesList.Clear();

            foreach (IPlugIn plugIn in plugInManager.GetPlugIns())
            {
                // Plug-ins whose type carries no FeatureAttribute are not features and are
                // skipped.
                var featureAttribute = (FeatureAttribute)Attribute.GetCustomAttribute(plugIn.PlugInType, typeof(FeatureAttribute));
                if (featureAttribute != null)
                {
                    var resourceManager = new ResourceManager(featureAttribute.ResourceSource);
                    var displayName = resourceManager.GetString(featureAttribute.FeatureDisplayNameResourceKey);

                    // The feature icon resource is not currently required, so we'll use some 'default' icon if the feature icon has not been specified
                    var icon = Resources.DefaultFeatureIcon;
                    if (featureAttribute.FeatureIconResourceKey != null)
                    {
                        // If the key is missing or the resource is not an Icon, the as cast leaves
                        // icon null rather than the default.
                        icon = resourceManager.GetObject(featureAttribute.FeatureIconResourceKey) as Icon;
                    }

                    // ImplementationType is not currently required, so we'll not validate it for null
                    var featureInfo = new FeatureInfo(false, false, icon, featureAttribute.FeatureName, displayName, plugIn.PlugInType, featureAttribute.ProductAdaptationName.ToString(CultureInfo.InvariantCulture));
                    FeaturesList.Add(featureInfo);
                }
            }

            UpdateFeaturesList();
        }

        /// <summary>
        /// Finds the plug-in by the entry's implementation type. An instance that does not
        /// implement IActivatable is only marked active, with no call made to it.
        /// </summary>
        private void ActivateFeature(FeatureInfo feature)
        {
            var plugIn = plugInManager.GetPlugIn(feature.ImplementationType);
            var plugInActivatable = plugIn.GetInstance() as IActivatable;
            if (plugInActivatable != null)
            {
                plugInActivatable.Activate();
            }

            feature.IsActive = true;
        }

        /// <summary>
        /// FeatureDeactivated is raised here, so every deactivation path announces it, public or
        /// internal; there is no event before deactivation.
        /// </summary>
        private void DeactivateFeature(FeatureInfo feature)
        {
            var plugIn = plugInManager.GetPlugIn(feature.ImplementationType);
            var plugInActivatable = plugIn.GetInstance() as IActivatable;
            if (plugInActivatable != null)
            {
                plugInActivatable.Deactivate();
            }

            feature.IsActive = false;
            OnFeatureDeactivated(new FeatureInfoEventArgs(feature));
        }

        /// <summary>
        /// A deferred iterator: the name and active-state filters run as the caller enumerates,
        /// against the flags as they stand at that moment.
        /// </summary>
        private IEnumerable<FeatureInfo> FindFeatureInfos(string featureName, bool isActive)
        {
            foreach (var feature in FeaturesList)
            {
                if (feature.Name == featureName && feature.IsActive == isActive)
                {
                    yield return feature;
                }
            }
        }

        /// <summary>
        /// Compares the name exactly and the adaptation ignoring case; the first match in list
        /// order wins.
        /// </summary>
        private FeatureInfo FindFeatureInfo(string featureName, string productAdaptationName)
        {
            foreach (var feature in FeaturesList)
            {
                if (feature.Name == featureName && string.Equals(feature.ProductAdaptationName, productAdaptationName, StringComparison.OrdinalIgnoreCase))
                {
                    return feature;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first entry whose name matches exactly and whose adaptation matches the
        /// selected product's adaptation, ignoring case.
        /// </summary>
        private FeatureInfo FindFeatureInfo(string featureName)
        {
            var productAdaptationName = GetProductAdaptationName();

            foreach (var feature in FeaturesList)
            {
                if (feature.Name == featureName && string.Equals(feature.ProductAdaptationName.ToString(CultureInfo.InvariantCulture), productAdaptationName, StringComparison.OrdinalIgnoreCase))
                {
                    return feature;
                }
            }

            return null;
        }

        private void OnFeatureDeactivated(FeatureInfoEventArgs featureInfoEventArgs)
        {
            // Copying the delegate to a local means the null check and the call use the same
            // subscriber list, even if handlers are removed in between.
            var handler = FeatureDeactivated;
            if (handler != null)
            {
                handler(this, featureInfoEventArgs);
            }
        }

        private void OnFeatureActivated(FeatureInfoEventArgs featureInfoEventArgs)
        {
            var handler = FeatureActivated;
            if (handler != null)
            {
                handler(this, featureInfoEventArgs);
            }
        }

        private void OnFeatureActivating(FeatureInfoEventArgs featureInfoEventArgs)
        {
            var handler = FeatureActivating;
            if (handler != null)
            {
                handler(this, featureInfoEventArgs);
            }
        }

        /// <summary>
        /// Used when no product is selected, so that all the features are listed as not supported.
        /// </summary>
        private List<FeatureInfo> GetEmptyItemForEveryFeature()
        {
            // The names list tracks names already seen, so each name yields one placeholder built
            // from its first entry in list order. The placeholder keeps that entry's IsActive but
            // has no implementation type or adaptation.
            var features = new List<string>();
            var featuresListReturn = new List<FeatureInfo>();
            foreach (FeatureInfo feature in FeaturesList)
            {
                if (!features.Contains(feature.Name))
                {
                    features.Add(feature.Name);
                    FeatureInfo featureInfo = new FeatureInfo(false, feature.IsActive, feature.Icon, feature.Name, feature.DisplayName, null, null);
                    featuresListReturn.Add(featureInfo);
                }
            }

            return featuresListReturn;
        }

        /// <summary>
        /// With no product type, every entry is unsupported. Otherwise an entry is supported if its
        /// name is overridden, or else as the configuration for that product type says.
        /// </summary>
        private void UpdateFeaturesList()
        {
            if (string.IsNullOrEmpty(selectedProduct.ProductType))
            {
                foreach (var feature in FeaturesList)
                {
                    feature.IsSupported = false;
                }

                return;
            }

            var productType = selectedProduct.ProductType;
            if (string.IsNullOrEmpty(productType))
            {
                foreach (var feature in FeaturesList)
                {
                    feature.IsSupported = false;
                }

                return;
            }

            // The configuration is queried with the product type only; the other two arguments are
            // empty strings.
            var supportInfo = productConfiguration.GetFeatureSupportConfiguration(productType, string.Empty, string.Empty);

            foreach (var feature in FeaturesList)
            {
                bool isOverridden = this.featureOverrides.Contains(feature.Name);
                if (isOverridden)
                {
                    // Feature is overridden to being supported
                    feature.IsSupported = true;
                }
                else
                {
                    // Get the support status from feature support configuration
                    feature.IsSupported = supportInfo.IsFeatureSupported(feature.Name);
                }
            }
        }

        /// <summary>
        /// Returns null only when no product type is set; an empty product type is still looked up
        /// in the product support configuration.
        /// </summary>
        private string GetProductAdaptationName()
        {
            if (selectedProduct.ProductType == null)
            {
                return null;
            }

            var productType = selectedProduct.ProductType;
            var productSupportConfiguration = productConfiguration.GetProductSupportConfiguration();
            var productSupport = productSupportConfiguration.GetProductSupport(productType, null, null);
            return productSupport.ProductAdaptationName;
        }

        /// <summary>
        /// Support flags are recomputed before the event, so a handler that calls GetFeaturesState
        /// sees the new product's data.
        /// </summary>
        private void HandleSelectedProductTypeChanged(object sender, SelectedProductEventArgs e)
        {
            UpdateFeaturesList();
            OnFeaturesStateChanged();
        }

        private void OnFeaturesStateChanged()
        {
            // Each raise is traced, whichever path triggered it.
            Tracer<FeatureManager>.WriteInformation("Features state changed event raised");
            EventHandler<EventArgs> handler = FeaturesStateChanged;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Override membership is by feature name, so the answer is the same for every adaptation
        /// of that name.
        /// </summary>
        bool IFeatureSupportOverrides.IsFeatureSupportOverridden(FeatureInfo feature)
        {
            if (feature == null)
            {
                throw new ArgumentNullException("feature");
            }

            return this.featureOverrides.Contains(feature.Name);
        }

        void IFeatureSupportOverrides.SetFeatureSupportOverrides(IEnumerable<FeatureInfo> features)
        {
            if (features == null)
            {
                throw new ArgumentNullException("features");
            }

            foreach (var feature in features)
            {
                // KeyedCollection.Add throws on a duplicate key, so names already present are
                // skipped, including duplicates within features.
                if (!this.featureOverrides.Contains(feature.Name))
                {
                    this.featureOverrides.Add(feature.Name);
                }
            }

            // Both override operations recompute support and raise FeaturesStateChanged even when
            // the set did not change.
            UpdateFeaturesList();

            OnFeaturesStateChanged();
        }

        void IFeatureSupportOverrides.ClearFeatureSupportOverrides(IEnumerable<FeatureInfo> features)
        {
            if (features == null)
            {
                throw new ArgumentNullException("features");
            }

            foreach (var feature in features)
            {
                // Remove returns false for a name that is not in the set, so an unknown feature is
                // ignored.
                this.featureOverrides.Remove(feature.Name);
            }

            UpdateFeaturesList();

            OnFeaturesStateChanged();
        }

        /// <summary>
        /// A KeyedCollection whose key is the item itself, which gives an ordered set of names with
        /// lookup by key.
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
