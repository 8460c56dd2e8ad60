/*
 * Answers per-product questions from a product-support list that is loaded once, on first use,
 * from the "CareProductSupportConfiguration" file inside the "product_support.dpl" package of the
 * application configuration. Both lookups call BuildProductsSupportList before filtering, so the
 * package is read only by the first lookup given a non-empty product type, and the parsed list is
 * cached in supportedProducts after that. The injected configuration and reader are kept unchanged
 * and handed back by the two getters.
 */
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Exception;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Nokia.CareSuite.PlugIns.SignInWorkflow;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    public class ApplicationFeaturesConfiguration : IApplicationFeaturesConfiguration
    {
        private readonly IApplicationConfiguration applicationConfiguration;
        private readonly IProductSupportConfigurationReader productSupportConfigurationReader;

        /// <summary>
        /// Null until the first lookup with a non-empty product type; after that it holds the
        /// parsed list and is never reloaded.
        /// </summary>
        private ReadOnlyCollection<IProductSupportInfo> supportedProducts;

        public ApplicationFeaturesConfiguration(IApplicationConfiguration applicationConfiguration, IProductSupportConfigurationReader productSupportConfigurationReader)
        {
            if (applicationConfiguration == null)
            {
                throw new ArgumentNullException("applicationConfiguration");
            }
            if (productSupportConfigurationReader == null)
            {
                throw new ArgumentNullException("productSupportConfigurationReader");
            }

            this.applicationConfiguration = applicationConfiguration;
            this.productSupportConfigurationReader = productSupportConfigurationReader;
        }

        /// <summary>
        /// Returns true only when exactly one entry matches the product type, case-insensitively,
        /// and is marked supported; a null or empty product type returns false without touching the
        /// package.
        /// </summary>
        public bool IsFeatureEnable(string productType, string featureName, string mediaType)
        {
            if (!String.IsNullOrEmpty(productType))
            {
                BuildProductsSupportList();

                IEnumerable<IProductSupportInfo> productSupportInfo = supportedProducts
                    .Where((productInfo) =>
                        productInfo.ProductType.Equals(productType, StringComparison.OrdinalIgnoreCase) &&
                        productInfo.IsProductSupported.Equals(true));

                // Two supported entries for the same type, such as "RM-1" and "rm-1", give a count
                // of 2 and so false, not true.
                return productSupportInfo.ToList().Count.Equals(1);
            }
            return false;
        }

        public IProductSupportInfo GetProductSupport(string productType)
        {
            if (!String.IsNullOrEmpty(productType))
            {
                BuildProductsSupportList();

                IEnumerable<IProductSupportInfo> productSupportInfo = supportedProducts
                    .Where((productInfo) =>
                        productInfo.ProductType.Equals(productType, StringComparison.OrdinalIgnoreCase));

                // An unsupported entry is still returned here, since only the type is matched;
                // zero or several matches give null.
                if (productSupportInfo.ToList().Count.Equals(1))
                {
                    return productSupportInfo.ToList()[0];
                }
            }
            return null;
        }

        public IApplicationConfiguration GetApplicationConfiguration()
        {
            return applicationConfiguration;
        }

        public IProductSupportConfigurationReader GetProductSupportConfigurationReader()
        {
            return productSupportConfigurationReader;
        }

        /// <summary>
        /// Fills supportedProducts on its first call. A missing configuration file raises
        /// ApplicationConfigurationException with reason PackageNotDelivered and leaves the field
        /// null, so a later call tries again.
        /// </summary>
        private void BuildProductsSupportList()
        {
            if (supportedProducts == null)
            {
                Package productSupportPackage = applicationConfiguration.GetPackage("product_support.dpl");
                PackageFile configurationFile = productSupportPackage.Content.Files.FirstOrDefault((p) => p.FileType == "CareProductSupportConfiguration");
                if (configurationFile == null)
                {
                    throw new ApplicationConfigurationException("Application configuration file not found", ApplicationConfigurationExceptionReason.PackageNotDelivered, null);
                }

                // The package stream is disposed as soon as Read has produced the configuration.
                using (Stream stream = configurationFile.GetStream())
                {
                    // Parsing uses a newly created reader, not the one passed to the constructor.
                    PlugIns.ProductSupportConfigurationReader.ProductSupportConfigurationReader productSupportConfigurationReader = new PlugIns.ProductSupportConfigurationReader.ProductSupportConfigurationReader();

                    IProductSupportConfiguration productSupportConfigurationInfo = productSupportConfigurationReader.Read(stream);

                    supportedProducts = productSupportConfigurationInfo.SupportedProducts;
                }
            }
        }
    }
}
