namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    using Nokia.Wezen.Connectivity;
    using Nokia.Wezen.Product.CdmaInformation;
    using Nokia.Wezen.Product.Information;
    using Nokia.Wezen.Product.OperatingMode;
    using Nokia.Wezen.Product.Programming.FirmwareUpdate;
    using Nokia.Wezen.VariantPackage.DataPackage20;

    /// <summary>
    /// Represents the base class which is responsible to create the wezen components.
    /// </summary>
    internal class WezenComponentsFactory : IWezenComponentsFactory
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
        public IWezenFirmwareUpdate CreateRefurbishComponent(IWezenConnection wezenConnection, IWezenVariantConfiguration wezenVariantConfiguration, IWezenMode wezenMode)
        {
            return WezenFirmwareUpdate.CreateInstance(wezenConnection, wezenVariantConfiguration, wezenMode);
        }

        /// <summary>
        /// Creates Product information component.
        /// </summary>
        /// <param name="wezenConnection">Current wezen connection.</param>
        /// <returns>
        /// An instance for information component.
        /// </returns>
        public IWezenInformation CreateProductInformationComponent(IWezenConnection wezenConnection)
        {
            return WezenInformation.CreateInstance(wezenConnection);
        }

        /// <summary>
        /// Creates CDMA information component.
        /// </summary>
        /// <param name="wezenConnection">Current wezen connection.</param>
        /// <returns>
        /// An instance for information component.
        /// </returns>
        public IWezenCdmaInformation CreateCdmaInformationComponent(IWezenConnection wezenConnection)
        {
            return WezenCdmaInformation.CreateInstance(wezenConnection);
        }

        /// <summary>
        /// Creates operating mode component.
        /// </summary>
        /// <param name="wezenConnection">Current wezen connection.</param>
        /// <returns>
        /// An instance for operating mode component.
        /// </returns>
        public IWezenMode CreateOperatingModeComponent(IWezenConnection wezenConnection)
        {
            return WezenMode.CreateInstance(wezenConnection);
        }
    }
}
