using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Product.CdmaInformation;
using Nokia.Wezen.Product.Information;
using Nokia.Wezen.Product.OperatingMode;
using Nokia.Wezen.Product.Programming.FirmwareUpdate;
using Nokia.Wezen.VariantPackage.DataPackage20;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    public interface IWezenComponentsFactory
    {
        IWezenFirmwareUpdate CreateRefurbishComponent(
            IWezenConnection wezenConnection,
            IWezenVariantConfiguration wezenVariantConfiguration,
            IWezenMode wezenMode);

        IWezenInformation CreateProductInformationComponent(IWezenConnection wezenConnection);

        IWezenCdmaInformation CreateCdmaInformationComponent(IWezenConnection wezenConnection);

        IWezenMode CreateOperatingModeComponent(IWezenConnection wezenConnection);
    }
}
