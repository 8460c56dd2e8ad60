/*
 * Creates the product information and CDMA information components, either from an existing
 * connection or from an IWezen, if that product is currently usable; the Try variants report with
 * their return value whether a component was created.
 */
namespace Nokia.CareSuite.PlugIns.WezenCdmaProductInfo
{
    using Nokia.Wezen.Connectivity;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Wezen.Product.CdmaInformation;
    using Nokia.Wezen.Product.Information;

    internal interface IWezenComponentsFactory
    {
        IWezenInformation CreateProductInformationComponent(IWezenConnection wezenConnection);

        bool TryCreateProductInformationComponent(IWezen wezen, out IWezenInformation wezenInformation);

        IWezenCdmaInformation CreateCdmaInformationComponent(IWezenConnection wezenConnection);

        bool TryCreateCdmaInformationComponent(IWezen wezen, out IWezenCdmaInformation wezenCdmaInformation);
    }
}
