using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Product.CdmaInformation;
using Nokia.Wezen.Product.Information;
using Nokia.Wezen.Product.OperatingMode;
using Nokia.Wezen.Product.Programming.FirmwareUpdate;
using Nokia.Wezen.VariantPackage.DataPackage20;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    /// <summary>
    /// Interface for Wezen component factory used for Unit test.
    /// </summary>
    public interface IWezenComponentsFactory
    {
        /// <summary>
        /// Creates Wezen Refurbish component.
        /// </summary>
        /// <param name="wezenConnection">Current wezen connection.</param>
        /// <param name="wezenVariantConfiguration">Current WezenVariantConfiguration.</param>
        /// <param name="wezenMode">Current WezenMode.</param>
        /// <returns>
        /// An instance for refurbish component.
        /// </returns>
        IWezenFirmwareUpdate CreateRefurbishComponent(IWezenConnection wezenConnection, IWezenVariantConfiguration wezenVariantConfiguration, IWezenMode wezenMode);

        /// <summary>
        /// Creates Product information component.
        /// </summary>
        /// <param name="wezenConnection">Current wezen connection.</param>
        /// <returns>
        /// An instance for information component.
        /// </returns>
        IWezenInformation CreateProductInformationComponent(IWezenConnection wezenConnection);

        /// <summary>
        /// Creates CDMA information component.
        /// </summary>
        /// <param name="wezenConnection">Current wezen connection.</param>
        /// <returns>
        /// An instance for information component.
        /// </returns>
        IWezenCdmaInformation CreateCdmaInformationComponent(IWezenConnection wezenConnection);

        /// <summary>
        /// Creates operating mode component.
        /// </summary>
        /// <param name="wezenConnection">Current wezen connection.</param>
        /// <returns>
        /// An instance for operating mode component.
        /// </returns>
        IWezenMode CreateOperatingModeComponent(IWezenConnection wezenConnection);
    }
}
