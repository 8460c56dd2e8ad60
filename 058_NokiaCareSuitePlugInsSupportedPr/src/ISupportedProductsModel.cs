/*
 * Contract the presenter uses to get sorted display items, either for all supported products or
 * only those matching a filter string.
 */
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.SupportedProducts
{
    internal interface ISupportedProductsModel
    {
        ReadOnlyCollection<SupportedProductListItem> GetSupportedProducts();
        ReadOnlyCollection<SupportedProductListItem> GetSupportedProducts( string filter );
    }
}
