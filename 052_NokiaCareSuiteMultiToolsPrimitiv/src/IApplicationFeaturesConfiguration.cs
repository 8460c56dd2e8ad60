/*
 * Reports whether a feature is enabled for a product type and media type. It also gives one
 * product type's support info and the application and product support configuration objects.
 */
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;

namespace Nokia.CareSuite.MultiTools.Primitives
{
    public interface IApplicationFeaturesConfiguration
    {
        bool IsFeatureEnable(string productType, string featureName, string mediaType);

        IProductSupportInfo GetProductSupport(string productType);

        IApplicationConfiguration GetApplicationConfiguration();

        IProductSupportConfigurationReader GetProductSupportConfigurationReader();
    }
}
