/*
 * Abstraction over creating information components, so the reader's internal constructor can
 * receive a different implementation.
 */
using Nokia.Wezen;
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Product.Information;

namespace Nokia.CareSuite.PlugIns.ProductInformation.Helpers
{
    internal interface IWezenComponentsFactory
    {
        IWezenInformation CreateProductInformationComponent(IWezenConnection wezenConnection);
    }
}
