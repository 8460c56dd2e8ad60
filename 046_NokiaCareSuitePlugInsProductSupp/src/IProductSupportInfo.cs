/*
 * Read-only description of one configured product, including whether it counts as supported.
 */
namespace Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader
{
    public interface IProductSupportInfo
    {
        string FeatureSupportConfigurationPath { get; }

        string ProductAdaptationName { get; }

        string Nickname { get; }

        string ModelName { get; }

        string ProductType { get; }

        bool IsProductSupported { get; }
    }
}
