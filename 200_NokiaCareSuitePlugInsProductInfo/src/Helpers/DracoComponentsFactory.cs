/*
 * Builds the product information components the reader uses; the interface lets the reader receive
 * another factory, while DracoComponentsFactory creates each component from the connection passed
 * in.
 */
using Nokia.Draco;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Pegasus.ProductInformation;

namespace Nokia.CareSuite.PlugIns.ProductInformation.Helpers
{
    using IProductInfo = Nokia.Draco.Pegasus.ProductInformation.IProductInfo;

    internal interface IDracoComponentsFactory
    {
        IProductInfo CreateProductInformationComponent(IDracoConnection dracoConnection);
    }

    internal class DracoComponentsFactory : IDracoComponentsFactory
    {
        public IProductInfo CreateProductInformationComponent(IDracoConnection dracoConnection)
        {
            return Nokia.Draco.Pegasus.ProductInformation.ProductInfo.CreateInstance(dracoConnection);
        }
    }
}
