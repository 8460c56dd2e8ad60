using FuseLib;
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Connectivity.FuseAdaptation;
using Nokia.Wezen.Product.OperatingMode;
using Nokia.Wezen.Product.Programming.FirmwareUpdate;
using Nokia.Wezen.VariantPackage.DataPackage20;

namespace Nokia.CareSuite.PlugIns.WezenRecovery.WezenFactory
{
    internal class WezenComponentsFactory : IWezenComponentsFactory
    {
        /// <summary>
        /// Create Instance of Wezen Firmware Update component. 
        /// </summary>
        /// <param name="connection">Wezen Connection</param>
        /// <param name="variantConfiguration">Wezen VariantConfiguration</param>
        /// <param name="mode">Wezen Mode Component.</param>
        /// <returns>Wezen Firmware Update instances</returns>
        public IWezenFirmwareUpdate CreateWezenFirmwareUpdateComponent(IWezenConnection connection, IWezenVariantConfiguration variantConfiguration, IWezenMode mode)
        {
            return WezenFirmwareUpdate.CreateInstance(connection, variantConfiguration,mode);
        }

        /// <summary>
        /// Create Instance of Wezen Mode component.
        /// </summary>
        /// <param name="connection">Wezen Connection</param>
        /// <returns>Wezen Mode component instance</returns>
        public IWezenMode CreateWezenModeComponent(IWezenConnection connection)
        {
            return WezenMode.CreateInstance(connection);
        }


        /// <summary>
        /// Create Instance of Wezen Variant property component.
        /// </summary>
        /// <param name="path">Variant package file path.</param>
        /// <returns>Wezen Variant config component instance.</returns>
        public IWezenVariantConfiguration CreateWezenVariantConfigurationComponent(string path)
        {
            return WezenVariantConfiguration.CreateInstance(path);
        }

        /// <summary>
        /// Create Instance of Wezen Fuse Connection component.
        /// </summary>
        /// <param name="dtlConnection">DTL connection instance.</param>
        /// <returns>Wezen Fuse Connection.</returns>
        public IWezenFuseConnection CreateWezenFuseConnectionComponent(DtlConnection dtlConnection)
        {
            return WezenFuseConnection.CreateInstance(dtlConnection);
        }
    }
}
