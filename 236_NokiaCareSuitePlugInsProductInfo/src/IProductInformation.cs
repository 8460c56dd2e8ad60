/*
 * Contract for getting the reader, comparer and normalizer; ProductInformation returns null when a
 * feature is unavailable.
 */
namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    using FeatureHost;

    public interface IProductInformation
    {
        IProductInformationReader GetReader();

        ISoftwareVersionComparer GetSoftwareComparer();

        ISoftwareVersionNormalizer GetSoftwareNormalizer();
    }
}
