/*
 * Contract the presenter uses to load the supported products and open the one the user chose.
 */
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.OpenProduct
{
    public interface IOpenProductModel
    {
        ReadOnlyCollection<SupportedProductInfo> GetSupportedProducts();

        void OpenProduct( SupportedProductInfo supportedProductInfo );
    }
}
