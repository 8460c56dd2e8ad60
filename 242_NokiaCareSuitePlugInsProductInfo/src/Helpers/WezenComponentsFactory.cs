/*
 * Builds a new information component bound to the given connection; the reader's public
 * constructor uses this factory by default.
 */
using Nokia.Wezen;
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Product.Information;

namespace Nokia.CareSuite.PlugIns.ProductInformation.Helpers
{
    internal class WezenComponentsFactory : IWezenComponentsFactory
    {
        public IWezenInformation CreateProductInformationComponent(IWezenConnection wezenConnection)
        {
            return WezenInformation.CreateInstance(wezenConnection);
        }
    }
}
