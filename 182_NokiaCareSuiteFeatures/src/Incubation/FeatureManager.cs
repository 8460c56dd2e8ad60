namespace Nokia.CareSuite.Features.Incubation {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents a feature manger instance. This class is thread safe.
    /// </summary>
    public sealed class FeatureManager : IFeatureManager {
        private readonly object syncRoot = new object();
        private ReadOnlyCollection<FeatureInfo> cachedFeatures;
        private IFeatureManagerPolicy policy;

        /// <summary>
        /// Initializes a new instance of the <c>FeatureManager</c> class.
        /// </summary>
        public FeatureManager() {
            SetPolicyInternal(new NullFeatureManagerPolicy());
        }

        /// <summary>
        /// Raised when a feature has been updated in the feature store.
        /// </summary>
        public event EventHandler<FeatureUpdateEventArgs> FeatureUpdated;

        /// <summary>
        /// Gets the <see cref="FeatureInfo "/> instance corresponding to the specified name.
        /// </summary>
        /// <param name="featureName">the unique name of the feature.</param>
        /// <returns>the <see cref="FeatureInfo "/> instance corresponding to the specified name or null
        ///   if no such feature exists.</returns>
        public FeatureInfo GetFeature(string featureName) {
            if (featureName == null) {
                throw new ArgumentNullException("featureName");
            }

            FeatureInfo feature;
            lock (syncRoot) {
                feature = policy.GetFeature(featureName);
            }

            return feature;
        }

        /// <summary>
        /// Gets a collection of features currently managed by the policy.
        /// </summary>
        /// <returns>a collection of features currently managed by the policy.</returns>
        public ReadOnlyCollection<FeatureInfo> GetFeatures() {
            ReadOnlyCollection<FeatureInfo> features = cachedFeatures;
            if (features == null) {
                lock (syncRoot) {
                    features = cachedFeatures;
                    if (features == null) {
                        features = policy.GetFeatures();
                        cachedFeatures = features;
                    }
                }
            }
            return features;
        }

        /// <summary>
        /// Sets the feature manager policy.
        /// </summary>
        /// <param name="policy">the feature manager policy.</param>
        public void SetPolicy(IFeatureManagerPolicy policy) {
            if (policy == null) {
                throw new ArgumentNullException("policy");
            }

            lock (syncRoot) {
                SetPolicyInternal(policy);
            }
        }

        public FeatureInfo SetIsActive(string featureName, bool isActive) {
            if (featureName == null) {
                throw new ArgumentNullException("featureName");
            }

            lock (syncRoot) {
                FeatureInfo feature = policy.GetFeature(featureName);
                if (feature == null || feature.IsActive == isActive) {
                    return feature;
                }

                FeatureInfo newFeature = new FeatureInfo(feature.Name, feature.DisplayName, feature.Icon, feature.IsSupported, isActive);
                KeyValuePair<FeatureInfo, FeatureInfo> pair = policy.UpdateFeature(newFeature);
                return pair.Value;
            }
        }

        private void SetPolicyInternal(IFeatureManagerPolicy policy) {
            if (this.policy != null) {
                this.policy.FeatureUpdated -= HandleFeatureUpdated;
            }

            this.policy = policy;
            cachedFeatures = null;
            this.policy.FeatureUpdated += HandleFeatureUpdated;
        }

        private void HandleFeatureUpdated(object sender, FeatureUpdateEventArgs e) {
            cachedFeatures = null;
            OnFeatureUpdated(e);
        }

        private void OnFeatureUpdated(FeatureUpdateEventArgs args) {
            EventHandler<FeatureUpdateEventArgs> handler = FeatureUpdated;
            if (handler != null) {
                handler(this, args);
            }
        }

        /// <summary>
        /// Represents a trivial implementation of the <c>IFeatureManagerPolicy</c> interface for use as the default policy object.
        /// </summary>
        private sealed class NullFeatureManagerPolicy : IFeatureManagerPolicy {
            /// <summary>
            /// Occurs when a featured is updated in the feature store.
            /// </summary>
            event EventHandler<FeatureUpdateEventArgs> IFeatureManagerPolicy.FeatureUpdated {
                add { }
                remove { }
            }

            /// <summary>
            /// Gets the <see cref="FeatureInfo "/> instance corresponding to the specified name.
            /// </summary>
            /// <param name="featureName">the unique name of the feature.</param>
            /// <returns>the <see cref="FeatureInfo "/> instance corresponding to the specified name or null
            ///   if no such feature exists.</returns>
            public FeatureInfo GetFeature(string featureName) {
                return null;
            }

            /// <summary>
            /// Gets a collection of features currently managed by the policy.
            /// </summary>
            /// <returns>a collection of features currently managed by the policy.</returns>
            public ReadOnlyCollection<FeatureInfo> GetFeatures() {
                return Array.AsReadOnly(new FeatureInfo[0]);
            }

            /// <summary>
            /// Updates an existing feature in the feature store.
            /// </summary>
            /// <param name="feature">the new instance of the feature being updated.</param>
            /// <returns>a key value pair containing the old instance of the feature and the new instance.</returns>
            public KeyValuePair<FeatureInfo, FeatureInfo> UpdateFeature(FeatureInfo feature) {
                throw new NotSupportedException();
            }
        }
    }
}
