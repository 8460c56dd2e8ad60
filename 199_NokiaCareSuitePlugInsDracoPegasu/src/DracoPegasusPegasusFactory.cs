/*
 * Default reader factory: hands each connection to ProductInfo.CreateInstance.
 */
namespace Nokia.CareSuite.PlugIns.DracoPegasusProductInfo
{
    using Nokia.Draco.Pegasus.ProductInformation;

    /// <summary>
    /// Chosen by the public DracoProductInformationState constructor.
    /// </summary>
    internal class DracoPegasusPegasusFactory : IDracoPegasusFactory
    {
        public IProductInfo CreateDracoInformation(
            Draco.Connectivity.IDracoConnection dracoConnection)
        {
            return ProductInfo.CreateInstance(dracoConnection);
        }
    }
}
