/*
 * Works out, for a chosen product, which implementation of a feature is current and whether the
 * feature is supported and active, and starts or stops implementation instances when a feature
 * changes. GetUpdatedFeature first refreshes the cached product and feature support configuration
 * for the given product type and name. It then passes the feature through three steps in order:
 * pick the current implementation, possibly deactivate, and recompute support. This code never
 * changes a Feature in place; each step returns either the same instance or a new Feature with one
 * property replaced. UpdateInstance then compares an old and a new Feature and calls Deactivate or
 * Activate on instances that implement IActivatable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Exception;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging;
using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;

namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    internal sealed class FeatureUtility : IFeatureUtility
    {
        private readonly IApplicationConfiguration applicationConfiguration;

        /// <summary>
        /// Default, per-feature support from the application configuration; it decides support when
        /// no product is chosen and supplies the fallback implementation name.
        /// </summary>
        private readonly IApplicationFeatureSupportConfiguration applicationFeatureConfiguration;

        private readonly IProductSupportConfigurationReader productSupportConfigurationReader;

        private readonly IFeatureSupportConfigurationReader featureSupportConfigurationReader;

        /// <summary>
        /// Resolves implementation type names; with the default SystemHelper an unknown name gives
        /// null rather than an exception.
        /// </summary>
        private readonly ISystemHelper systemHelper;

        /// <summary>
        /// Starts as a null object that reports no overrides, so its throwing members are never
        /// reached through the checks below until SetFeatureSupportOverrides supplies a real one.
        /// </summary>
        private IFeatureSupportOverrides featureSupportOverrides = new NullFeatureSupportOverrides();

        private IFeatureSupportConstraint featureSupportConstraint = NullFeatureSupportConstraint.Instance;

        /// <summary>
        /// Support entry of the product matched in the last GetUpdatedFeature call; null when no
        /// product type was given, which the update steps read as no product specified.
        /// </summary>
        private IProductSupportInfo cachedProductSupportInfo;

        /// <summary>
        /// Parsed product support file; read from its package once and kept for the life of this
        /// object, unlike the other two caches, which are recomputed on every call.
        /// </summary>
        private IProductSupportConfiguration cachedProductSupportConfiguration;

        /// <summary>
        /// Feature support list of the matched product; null with no product, an empty list when
        /// the matched entry has an empty product type.
        /// </summary>
        private IFeatureSupportConfiguration cachedFeatureSupportConfiguration;

        /// <summary>
        /// Builds the default application feature configuration and system helper from the given
        /// arguments.
        /// </summary>
        public FeatureUtility(IApplicationConfiguration applicationConfiguration, IProductSupportConfigurationReader productSupportConfigurationReader, IFeatureSupportConfigurationReader featureSupportConfigurationReader)
            : this(applicationConfiguration, productSupportConfigurationReader, featureSupportConfigurationReader, new ApplicationFeatureSupportConfiguration(applicationConfiguration), new SystemHelper())
        {
        }

        /// <summary>
        /// Throws ArgumentNullException for a null configuration or reader; the last two arguments
        /// are stored as given.
        /// </summary>
        internal FeatureUtility(IApplicationConfiguration applicationConfiguration, IProductSupportConfigurationReader productSupportConfigurationReader, IFeatureSupportConfigurationReader featureSupportConfigurationReader, IApplicationFeatureSupportConfiguration applicationFeatureConfiguration, ISystemHelper systemHelper)
        {
            if (applicationConfiguration == null)
            {
                throw new ArgumentNullException("applicationConfiguration");
            }

            if (productSupportConfigurationReader == null)
            {
                throw new ArgumentNullException("productSupportConfigurationReader");
            }

            if (featureSupportConfigurationReader == null)
            {
                throw new ArgumentNullException("featureSupportConfigurationReader");
            }

            this.applicationConfiguration = applicationConfiguration;
            this.productSupportConfigurationReader = productSupportConfigurationReader;
            this.featureSupportConfigurationReader = featureSupportConfigurationReader;
            this.applicationFeatureConfiguration = applicationFeatureConfiguration;
            this.systemHelper = systemHelper;
        }

        /// <summary>
        /// Replaces the null object; later GetUpdatedFeature calls consult the new overrides when
        /// choosing the implementation and in the support and active checks.
        /// </summary>
        public void SetFeatureSupportOverrides(IFeatureSupportOverrides supportOverrides)
        {
            featureSupportOverrides = supportOverrides;
        }

        /// <summary>
        /// Deactivation runs first so that, when an active feature switches implementation, the old
        /// instance is deactivated before the new one is activated.
        /// </summary>
        public void UpdateInstance(Feature oldFeature, Feature newFeature)
        {
            DeactivateInstance(oldFeature, newFeature);
            ActivateInstance(oldFeature, newFeature);
        }

        /// <summary>
        /// If the new feature is active, its current implementation is returned; otherwise the
        /// passed implementation is dropped (null) only when it was the old feature's current one.
        /// Example: old current A, new inactive, passing A gives null, passing B gives B back.
        /// </summary>
        public FeatureImplementation GetUpdatedActiveFeatureImplementation(FeatureImplementation implementation, Feature oldFeature, Feature newFeature)
        {
            if (newFeature.IsActive)
            {
                return newFeature.CurrentImplementation;
            }
            else
            {
                return oldFeature.CurrentImplementation == implementation ? null : implementation;
            }
        }

        /// <summary>
        /// Updates a feature based on product type/product name.
        /// </summary>
        /// <param name="feature">The feature to update</param>
        /// <param name="productType">The product type</param>
        /// <param name="productName">The product name</param>
        public Feature GetUpdatedFeature(Feature feature, string productType, string productName)
        {
            // Must run first: the three steps below read the product caches it sets.
            UpdateProductConfigurationCache(productType, productName);
            Feature updatedFeature = feature;
            // A fresh wrapper per call, so the constraint is evaluated at most once for this
            // feature and shared by the active and supported checks, and a constraint set later
            // takes effect on the next call. Reusing the first result holds here because
            // UpdateIsActive changes only IsActive, so both checks pass the same implementation
            // and configuration.
            var deferredConstraint = new DeferredFeatureSupportConstraint(featureSupportConstraint);
            // The implementation is chosen before the active and supported checks because both
            // require a current implementation.
            updatedFeature = UpdateCurrentImplementation(updatedFeature);
            updatedFeature = UpdateIsActive(updatedFeature, deferredConstraint);
            updatedFeature = UpdateIsSupported(updatedFeature, deferredConstraint);
            return updatedFeature;
        }

        public void SetFeatureSupportConstraint(IFeatureSupportConstraint constraint)
        {
            featureSupportConstraint = constraint;
        } 

        /// <summary>
        /// Deactivates an instance of a feature and removes the reference to its implementation.
        /// </summary>
        /// <param name="oldFeature">The old feature</param>
        /// <param name="newFeature">The new feature</param>
        private void DeactivateInstance(Feature oldFeature, Feature newFeature)
        {
            var isWasActiveAndActive = oldFeature.IsActive && newFeature.IsActive;
            var isWasActiveAndNotActive = oldFeature.IsActive && !newFeature.IsActive;
            var isImplementingTypeChanged = oldFeature.CurrentImplementation != newFeature.CurrentImplementation;
            var isOldImplementationExist = oldFeature.CurrentImplementation != null;

            // Nothing to deactivate without an old implementation, whatever the active states.
            if (!isOldImplementationExist)
            {
                return;
            }

            // Returns unless the feature went from active to inactive, or stayed active while the
            // current implementation changed by reference. Example: old active with A and new
            // active with B deactivates A; new active with A does nothing.
            if (!isWasActiveAndNotActive && (!isWasActiveAndActive || !isImplementingTypeChanged))
            {
                return;
            }

            // Instances that don't implement IActivatable are left alone.
            var activityManager = oldFeature.CurrentImplementation.Instance as IActivatable;
            if (activityManager != null)
            {
                activityManager.Deactivate();
            }
        }

        /// <summary>
        /// Activates an instance of a feature and sets reference to its implementation.
        /// </summary>
        /// <param name="oldFeature">The old feature</param>
        /// <param name="newFeature">The new feature</param>
        private void ActivateInstance(Feature oldFeature, Feature newFeature)
        {
            var isWasActiveAndActive = oldFeature.IsActive && newFeature.IsActive;
            var isWasInactiveAndActive = !oldFeature.IsActive && newFeature.IsActive;
            var isImplementingTypeChanged = oldFeature.CurrentImplementation != newFeature.CurrentImplementation;
            var isNewImplementationNotExist = newFeature.CurrentImplementation == null;

            if (isNewImplementationNotExist)
            {
                return;
            }

            // Mirrors DeactivateInstance: returns unless the feature went from inactive to active,
            // or stayed active while the implementation changed; only then is the new
            // implementation's instance activated.
            if (!isWasInactiveAndActive && (!isWasActiveAndActive || !isImplementingTypeChanged))
            {
                return;
            }

            var activityManager = newFeature.CurrentImplementation.Instance as IActivatable;
            if (activityManager != null)
            {
                activityManager.Activate();
            }
        }



        /// <summary>
        /// Gets the current feature implementation based on product configuration.
        /// </summary>
        /// <param name="feature">The feature to update</param>
        private Feature UpdateCurrentImplementation(Feature feature)
        {
            // Application default for this feature, used both as a gate and as the fallback
            // implementation name.
            IApplicationFeatureSupport appFeatureSupport = applicationFeatureConfiguration.GetFeatureSupport(feature.Name);
            // With no product chosen and the feature unsupported by default, the current
            // implementation is kept as is.
            if (cachedProductSupportInfo == null && !appFeatureSupport.IsFeatureSupported)
            {
                return feature;
            }

            // An override wins over configuration, but only once a product is chosen; the selected
            // implementation is taken as given, even if it is null.
            if (featureSupportOverrides.IsFeatureSupportOverridden(feature.Name) && cachedProductSupportInfo != null)
            {
                var nextFeatureImplementation = featureSupportOverrides.GetSelectedImplementation(feature.Name);
                return new Feature(
                    feature.Name,
                    feature.DisplayName,
                    feature.Icon,
                    feature.Implementations,
                    nextFeatureImplementation,
                    feature.IsSupported,
                    feature.IsActive);
            }

            // Implementation name: the product's entry for this feature when it exists and names
            // one, otherwise the application default.
            var featureImplementationName = appFeatureSupport.FeatureImplementation;
            if (cachedFeatureSupportConfiguration != null)
            {
                IFeatureSupportInfo currentFeatureInProduct =
                    cachedFeatureSupportConfiguration.GetFeatureSupport(x => x.FeatureName == feature.Name);
                featureImplementationName = currentFeatureInProduct == null ? appFeatureSupport.FeatureImplementation : currentFeatureInProduct.FeatureImplementation ?? appFeatureSupport.FeatureImplementation;
            }

            // A null name gives a null type, and so does a name that can't be resolved.
            var nextFeatureImplementationType = featureImplementationName != null ? systemHelper.GetFeatureType(featureImplementationName) : null;
            // The implementation list is searched only when there is no current implementation or
            // the resolved type differs from the current one; the first entry with that type is
            // taken.
            if (feature.CurrentImplementation == null || nextFeatureImplementationType != feature.CurrentImplementation.ImplementingType)
            {
                FeatureImplementation nextFeatureImplementation = null;
                foreach (FeatureImplementation implementation in feature.Implementations)
                {
                    if (implementation.ImplementingType == nextFeatureImplementationType)
                    {
                        nextFeatureImplementation = implementation;
                        break;
                    }
                }

                // With no match and no current implementation, nothing changes; with no match but
                // a current one, the current implementation is cleared to null. Example: current
                // A, configuration names B, which isn't in Implementations, so the result has no
                // current implementation.
                if (nextFeatureImplementation == null && feature.CurrentImplementation == null)
                {
                    return feature;
                }

                return new Feature(
                    feature.Name,
                    feature.DisplayName,
                    feature.Icon,
                    feature.Implementations,
                    nextFeatureImplementation,
                    feature.IsSupported,
                    feature.IsActive);
            }

            return feature;
        }



        /// <summary>
        /// Updates the active state of the feature.
        /// </summary>
        /// <param name="feature">The feature to update</param>
        /// <param name="constraint">The feature support constraint</param>
        private Feature UpdateIsActive(Feature feature, IFeatureSupportConstraint constraint)
        {


            // Only an active feature can change here; this step may turn a feature off but never
            // on.
            if (feature.IsActive)
            {
                bool isProductSpecified = cachedProductSupportInfo != null;
                bool isProductSupportsFeature = false;
                bool isActive = false;
                bool isSupportOverridddenForFeature = false;
                bool isCurrentImplementationDefined = false;

                // if product specified and supports feature
                // and current feature is not null
                // => check if the feature support constraint is satisfied
                if (isProductSpecified)
                {
                    // A product with no feature support list counts as not supporting the feature.
                    isProductSupportsFeature = cachedFeatureSupportConfiguration != null &&
                                               cachedFeatureSupportConfiguration.IsFeatureSupported(feature.Name);
                    isSupportOverridddenForFeature = featureSupportOverrides.IsFeatureSupportOverridden(feature.Name);
                    isCurrentImplementationDefined = feature.CurrentImplementation != null;
                    if (isProductSupportsFeature && isCurrentImplementationDefined)
                    {
                        // The constraint is asked only when the product supports the feature and
                        // an implementation is set; otherwise isActive stays false.
                        isActive = constraint.IsSatisfied(feature.CurrentImplementation, cachedFeatureSupportConfiguration);
                    }
                }

                // Valid means an implementation is set and either the product supports it with the
                // constraint satisfied, or an override is in place for it.
                var isFeatureValid = isCurrentImplementationDefined &&
                                     ((isProductSupportsFeature && isActive) || isSupportOverridddenForFeature);

                // Application default support keeps a feature active even when the product check
                // fails.
                bool isFeatureSupportedByDefaultConfiguration = applicationFeatureConfiguration.GetFeatureSupport(feature.Name).IsFeatureSupported;

                // if product specified but product doesn't support feature
                // deactivate the feature
                if (isProductSpecified && !isFeatureValid && !isFeatureSupportedByDefaultConfiguration)
                {
                    // Example: product chosen, feature absent from its list, no override,
                    // unsupported by default, so a copy with IsActive false is returned; with no
                    // product specified the feature stays active.
                    return new Feature(
                        feature.Name,
                        feature.DisplayName,
                        feature.Icon,
                        feature.Implementations,
                        feature.CurrentImplementation,
                        feature.IsSupported,
                        false);
                }
            }

            return feature;
        }

        /// <summary>
        /// Updates the supporting state of the feature.
        /// </summary>
        /// <param name="feature">The feature to update</param>
        /// <param name="constraint">The feature support constraint</param>
        private Feature UpdateIsSupported(Feature feature, IFeatureSupportConstraint constraint)
        {

            IApplicationFeatureSupport appFeatureSupport = applicationFeatureConfiguration.GetFeatureSupport(feature.Name);

            // if the feature is supported by the default configuration
            // make sure the feature supporting state is set
            if (appFeatureSupport.IsFeatureSupported)
            {
                // Default-supported features are always marked supported, regardless of product,
                // overrides or constraint.
                if (!feature.IsSupported)
                {
                    return new Feature(
                        feature.Name,
                        feature.DisplayName,
                        feature.Icon,
                        feature.Implementations,
                        feature.CurrentImplementation,
                        true,
                        feature.IsActive);
                }

                return feature;
            }

            // From here the feature is unsupported by default, so support depends on the product.
            bool isProductSpecified = cachedProductSupportInfo != null;
            bool isProductSupportsFeature = false;
            bool isSupported = false;
            bool isSupportOverriddenForFeature = false;
            bool isCurrentImplementationDefined = false;

            // if a product with configuration of the feature is specified
            // then check if the feature has to supported for the product
            if (isProductSpecified)
            {
                isProductSupportsFeature = cachedFeatureSupportConfiguration != null &&
                                           cachedFeatureSupportConfiguration.IsFeatureSupported(feature.Name);
                isSupportOverriddenForFeature = featureSupportOverrides.IsFeatureSupportOverridden(feature.Name);
                isCurrentImplementationDefined = feature.CurrentImplementation != null;
                if (isProductSupportsFeature && isCurrentImplementationDefined)
                {
                    isSupported = constraint.IsSatisfied(feature.CurrentImplementation, cachedFeatureSupportConfiguration);
                }
            }

            // Same rule as the validity check in UpdateIsActive; with no product,
            // isCurrentImplementationDefined stays false, so the result is false.
            var itSupported = isCurrentImplementationDefined &&
                                 ((isProductSupportsFeature && isSupported) || isSupportOverriddenForFeature);

            // A new Feature is built only when the value actually changes.
            if (feature.IsSupported != itSupported)
            {
                return new Feature(
                    feature.Name,
                    feature.DisplayName,
                    feature.Icon,
                    feature.Implementations,
                    feature.CurrentImplementation,
                    itSupported,
                    feature.IsActive);
            }

            return feature;
        }



        /// <summary>
        /// Refreshes the product caches for one product and throws
        /// ApplicationConfigurationException when a package lacks the expected file.
        /// </summary>
        private void UpdateProductConfigurationCache(string productType, string productName)
        {
            // An empty or null product type clears the two per-call caches, which the update steps
            // treat as no product specified; the parsed product support file is kept.
            if (string.IsNullOrEmpty(productType))
            {
                cachedProductSupportInfo = null;
                cachedFeatureSupportConfiguration = null;
                return;
            }

            // The product support list is parsed only on the first call that names a product, then
            // reused.
            if (cachedProductSupportConfiguration == null)
            {
                Package applicationPackage = applicationConfiguration.GetPackage("product_support.dpl");
                PackageFile productSupportFile = applicationPackage.Content.Files.FirstOrDefault(p => p.FileType == "CareProductSupportConfiguration");

                if (productSupportFile == null)
                {
                    throw new ApplicationConfigurationException("Application configuration file not found", ApplicationConfigurationExceptionReason.ApplicationConfigurationFileNotFound, null);
                }

                // The stream is disposed as soon as the reader returns, so the reader must finish
                // with it inside Read.
                using (Stream stream = productSupportFile.GetStream())
                {
                    cachedProductSupportConfiguration = productSupportConfigurationReader.Read(stream);
                }
            }

            // Both product type and model name must match, ignoring case; the matched entry
            // decides which feature support package is loaded.
            cachedProductSupportInfo = cachedProductSupportConfiguration.GetProductSupport(p => p.ProductType.Equals(productType, StringComparison.OrdinalIgnoreCase) && p.ModelName.Equals(productName, StringComparison.OrdinalIgnoreCase));

            // An entry with an empty product type yields an empty feature list, so every product
            // check reports the feature unsupported.
            if (cachedProductSupportInfo.ProductType == string.Empty)
            {
                cachedFeatureSupportConfiguration = new FeatureSupportConfiguration(new List<IFeatureSupportInfo>());
                return;
            }

            // Each call that names such a product reloads and parses that product's feature
            // support file; it isn't cached across calls.
            Package currentApplicationPackage = applicationConfiguration.GetPackage(cachedProductSupportInfo.FeatureSupportConfigurationPath);
            PackageFile currentFeatureSupportFile = currentApplicationPackage.Content.Files.FirstOrDefault(p => p.FileType == "CareFeatureSupportConfiguration");

            if (currentFeatureSupportFile == null)
            {
                throw new ApplicationConfigurationException("Application configuration file not found", ApplicationConfigurationExceptionReason.ApplicationConfigurationFileNotFound, null);
            }

            using (Stream productStream = currentFeatureSupportFile.GetStream())
            {
                cachedFeatureSupportConfiguration = featureSupportConfigurationReader.Read(productStream);
            }

        }

        /// <summary>
        /// Null object for the overrides: reports nothing as overridden, and every other member
        /// throws NotSupportedException.
        /// </summary>
        private sealed class NullFeatureSupportOverrides : IFeatureSupportOverrides
        {
            public bool IsFeatureSupportOverridden(string featureName)
            {
                return false;
            }

            public bool SetIsFeatureSupportOverridden(string featureName, bool isSupportOverridden)
            {
                throw new NotSupportedException();
            }

            public FeatureImplementation GetSelectedImplementation(string featureName)
            {
                throw new NotSupportedException();
            }

            public void SetSelectedImplementation(string featureName, FeatureImplementation selectedImplementation)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Feature support constraint which wraps the real constraint
        /// and evaluates it only once, on first use.
        /// </summary>
        private sealed class DeferredFeatureSupportConstraint : IFeatureSupportConstraint
        {
            private readonly IFeatureSupportConstraint baseConstraint;

            /// <summary>
            /// Holds the first result; later calls return it without looking at their arguments.
            /// </summary>
            private bool? cache;

            public DeferredFeatureSupportConstraint(IFeatureSupportConstraint baseConstraint)
            {
                this.baseConstraint = baseConstraint;
            }

            public bool IsSatisfied(FeatureImplementation implementation, IFeatureSupportConfiguration configuration)
            {
                if (cache.HasValue)
                {
                    return cache.Value;
                }

                cache = baseConstraint.IsSatisfied(implementation, configuration);
                return cache.Value;
            }
        }
    }
}
