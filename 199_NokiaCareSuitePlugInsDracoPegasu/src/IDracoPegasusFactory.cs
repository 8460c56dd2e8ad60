/*
 * Lets the internal DracoProductInformationState constructor accept any source of
 * product-information readers.
 */
namespace Nokia.CareSuite.PlugIns.DracoPegasusProductInfo
{
    using Nokia.Draco.Pegasus.ProductInformation;

    internal interface IDracoPegasusFactory
    {
        /// <summary>
        /// Called on every section read, which initializes the returned reader and releases it
        /// afterwards.
        /// </summary>
        IProductInfo CreateDracoInformation(Draco.Connectivity.IDracoConnection dracoConnection);
    }
}
