/*
 * Immutable record of one feature's name, implementation text and support flag, plus a provider
 * that produces typed extension settings on demand.
 */
using System;

namespace Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader
{
    public sealed class FeatureSupportInfo : IFeatureSupportInfo
    {
        private readonly bool featureSupported;
        private readonly string featureName;
        private readonly string featureImplementation;
        /// <summary>
        /// Called on every Read with nothing cached, so each call reruns the whole reader chain.
        /// </summary>
        private readonly ExtensionProvider<object, Type> readExtension;

        internal FeatureSupportInfo(bool featureSupported, string featureName, string featureImplementation, ExtensionProvider<object, Type> extensionProvider)
        {
            this.featureSupported = featureSupported;
            this.featureName = featureName;
            this.featureImplementation = featureImplementation;
            this.readExtension = extensionProvider;
        }

        public string FeatureName
        {
            get
            {
                return this.featureName;
            }
        }

        public bool IsFeatureSupported
        {
            get
            {
                return this.featureSupported;
            }
        }

        public string FeatureImplementation
        {
            get
            {
                return this.featureImplementation;
            }
        }

        public TResult Read<TResult>()
        {
            // Passes typeof(TResult) to the provider and casts the object it returns. With the
            // reader's provider, an unmatched type raises InvalidOperationException before the
            // cast is reached.
            return (TResult)this.readExtension(typeof(TResult));
        }
    }
}
