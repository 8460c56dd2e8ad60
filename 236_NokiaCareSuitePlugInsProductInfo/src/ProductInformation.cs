/*
 * Exported through MEF as IProductInformation, this class hands out the reader, comparer and
 * normalizer that a feature host currently supplies under fixed feature names.
 * SetFeatureHostModule must be called before any getter, because every getter goes through
 * GetCurrentFeatureImplementation, which uses the stored host without a null check. Each lookup
 * switches the named feature on, reads its current implementation and switches it off again.
 */
using System;

using Nokia.CareSuite.PlugIns.FeatureHost;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    using System.ComponentModel.Composition;

    [Export(typeof(IProductInformation))]
    public sealed class ProductInformation : IProductInformation
    {
        private IFeatureHostModule featureHostModule;

        public void SetFeatureHostModule(IFeatureHostModule featureHostModule)
        {
            if (featureHostModule == null)
            {
                throw new ArgumentNullException("featureHostModule");
            }

            this.featureHostModule = featureHostModule;
        }

        public IProductInformationReader GetReader()
        {
            return this.GetCurrentFeatureImplementation("Product Information Reader") as IProductInformationReader;
        }

        public ISoftwareVersionComparer GetSoftwareComparer()
        {
            return this.GetCurrentFeatureImplementation("Software Version Comparer") as ISoftwareVersionComparer;
        }

        public ISoftwareVersionNormalizer GetSoftwareNormalizer()
        {
            return this.GetCurrentFeatureImplementation("Software Version Normalizer") as ISoftwareVersionNormalizer;
        }

        /// <summary>
        /// Returns null when the feature is missing, unsupported or has no current implementation,
        /// and the getters' as-casts also turn an instance of the wrong type into null.
        /// </summary>
        private object GetCurrentFeatureImplementation(string featureName)
        {
            this.featureHostModule.SetIsActive(featureName, true);

            try
            {
                Feature feature = this.featureHostModule.GetFeature(featureName);
                if (feature != null && feature.IsSupported && feature.CurrentImplementation != null)
                {
                    return feature.CurrentImplementation.Instance;
                }

                return null;
            }
            finally
            {
                // Runs even when GetFeature throws, so a feature never stays active after a
                // lookup.
                this.featureHostModule.SetIsActive(featureName, false);
            }
        }
    }
}
