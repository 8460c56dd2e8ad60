/*
 * Declares lookup of a product object by a connection identifier string.
 */
namespace Nokia.CareSuite.MultiTools.Papi
{
    using Nokia.ProductApi.Product;

    internal interface IMultiPapi
    {
        IProduct GetProduct(string connectionId);
    }
}
