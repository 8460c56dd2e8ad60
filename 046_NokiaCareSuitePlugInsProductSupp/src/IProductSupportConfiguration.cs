/*
 * Read-only view of the supported products, with a predicate lookup that yields the first match.
 */
namespace Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader
{
	using System.Collections.ObjectModel;

    public interface IProductSupportConfiguration
    {
        ReadOnlyCollection<IProductSupportInfo> SupportedProducts { get; }

        IProductSupportInfo GetProductSupport(System.Predicate<IProductSupportInfo> match);
    }
}
