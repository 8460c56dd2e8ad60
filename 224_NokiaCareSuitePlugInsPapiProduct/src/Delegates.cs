using System.Collections.Generic;
using Nokia.ProductApi.Product;

namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    /// <summary>
    /// A delegate declaration for the method that returns a collection of 
    /// read-only product-related information.
    /// </summary>
    /// <param name="product">
    /// An instance of <see cref="IProduct"/>.
    /// </param>
    /// <returns>
    /// An instance of <see cref="Dictionary{TKey,TValue}"/> where each
    /// item's key-value will be displayed in two different columns.
    /// </returns>
    internal delegate Dictionary<string, string> GetManyProductInfo(
        IProduct product);
}
