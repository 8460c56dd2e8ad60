/*
 * Creates a product-information component from a connection. The Try variant works from a device
 * object and reports success through its return value.
 */
namespace Nokia.CareSuite.PlugIns.WezenProductInfo
{
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Wezen.Connectivity;
    using Nokia.Wezen.Product.Information;

    internal interface IWezenComponentsFactory
    {
        IWezenInformation CreateProductInformationComponent(IWezenConnection wezenConnection);

        bool TryCreateProductInformationComponent(IWezen wezen, out IWezenInformation wezenInformation);
    }
}
