/*
 * Keeps the parsed product entries in a read-only list and answers predicate lookups, returning an
 * all-empty entry instead of null when nothing matches.
 */
namespace Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;

    public class ProductSupportConfiguration : IProductSupportConfiguration
    {
        public ProductSupportConfiguration(IEnumerable<IProductSupportInfo> supportedProducts)
        {
            // ToList enumerates the input once, so the lazy query from the reader runs here and
            // not on every lookup.
            SupportedProducts = supportedProducts.ToList().AsReadOnly();
        }

        public ReadOnlyCollection<IProductSupportInfo> SupportedProducts { get; private set; }

        public IProductSupportInfo GetProductSupport(System.Predicate<IProductSupportInfo> match)
        {
            var matchingSupportInfo = SupportedProducts.FirstOrDefault(productSupportInfo => match(productSupportInfo));

            return matchingSupportInfo ?? new ProductSupportInfo(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }
    }
}
