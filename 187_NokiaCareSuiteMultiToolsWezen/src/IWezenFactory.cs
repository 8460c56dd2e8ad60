/*
 * Declares a factory for Wezen library objects: information readers, operating mode, firmware
 * update, FUSE connections wrapping a DtlConnection, variant configurations built from a VPL path,
 * and variant packages. Creating a firmware update takes a connection, a variant configuration and
 * a mode, so those objects have to exist before it.
 */
using Nokia.Wezen.Connectivity.FuseAdaptation;
using FuseLib;
using Nokia.Wezen.Product.OperatingMode;
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Product.Information;
using Nokia.Wezen.VariantPackage.DataPackage20;
using Nokia.Packages.VariantPackage.DataPackage20;
using Nokia.Wezen.Product.Programming.FirmwareUpdate;
using Nokia.Wezen.Product.CdmaInformation;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    /// <summary>
    /// Has the same signature as CreateInformation, so that method can be passed where this
    /// delegate is expected.
    /// </summary>
    internal delegate IWezenInformation CreateWezenInformationDelegate(IWezenConnection connection);
    /// <summary>
    /// Has the same signature as CreateConnection.
    /// </summary>
    internal delegate IWezenFuseConnection CreateWezenConnectionDelegate(DtlConnection connection);

    internal interface IWezenFactory
    {
        IWezenInformation CreateInformation(IWezenConnection connection);

        IWezenCdmaInformation CreateCdmaInformation(IWezenConnection connection);

        Packages.VariantPackage.DataPackage20.VariantPackage CreateVariantPackage();

        IWezenMode CreateMode(IWezenConnection connection);

        IWezenFirmwareUpdate CreateFirmwareUpdate(IWezenConnection connection, IWezenVariantConfiguration configuration, IWezenMode mode);

        IWezenFuseConnection CreateConnection(DtlConnection connection);

        IWezenVariantConfiguration CreateVariantConfiguration(string vplPath);
    }
}
