/*
 * Creates the Wezen components a firmware update needs: a mode component from a connection, a
 * variant configuration from a path, a fuse connection from a DtlConnection, and the firmware
 * update component itself.
 */
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Product.OperatingMode;
using Nokia.Wezen.Product.Programming.FirmwareUpdate;
using Nokia.Wezen.VariantPackage.DataPackage20;

namespace Nokia.CareSuite.PlugIns.WezenRecovery.WezenFactory
{
    public interface IWezenComponentsFactory
    {
        /// <summary>
        /// Takes a mode and a variant configuration of the same types that CreateWezenModeComponent
        /// and CreateWezenVariantConfigurationComponent return.
        /// </summary>
        IWezenFirmwareUpdate CreateWezenFirmwareUpdateComponent(IWezenConnection connection,
                                                                IWezenVariantConfiguration variantConfiguration,
                                                                IWezenMode mode);

        IWezenMode CreateWezenModeComponent(IWezenConnection connection);

        IWezenVariantConfiguration CreateWezenVariantConfigurationComponent(string path);

        Nokia.Wezen.Connectivity.FuseAdaptation.IWezenFuseConnection CreateWezenFuseConnectionComponent(FuseLib.DtlConnection dtlConnection);
    }
}
