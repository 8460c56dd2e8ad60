/*
 * The Wezen factory that the refurbish and information readers use by default: each method calls
 * the factory method of the Wezen library class it names.
 */
using FuseLib;
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Connectivity.FuseAdaptation;
using Nokia.Wezen.Product.CdmaInformation;
using Nokia.Wezen.Product.Information;
using Nokia.Wezen.Product.OperatingMode;
using Nokia.Wezen.Product.Programming.FirmwareUpdate;
using Nokia.Wezen.VariantPackage.DataPackage20;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    /// <summary>
    /// Creates the Wezen library objects through their own factory methods.
    /// </summary>
    internal sealed class WezenFactory : IWezenFactory
    {
        public IWezenInformation CreateInformation(IWezenConnection connection)
        {
            return WezenInformation.CreateInstance(connection);
        }

        public IWezenCdmaInformation CreateCdmaInformation(IWezenConnection connection)
        {
            return WezenCdmaInformation.CreateInstance(connection);
        }

        public Packages.VariantPackage.DataPackage20.VariantPackage CreateVariantPackage()
        {
            return new Packages.VariantPackage.DataPackage20.VariantPackage();
        }

        public IWezenMode CreateMode(IWezenConnection connection)
        {
            return WezenMode.CreateInstance(connection);
        }

        public IWezenFirmwareUpdate CreateFirmwareUpdate(IWezenConnection connection, IWezenVariantConfiguration configuration, IWezenMode mode)
        {
            return WezenFirmwareUpdate.CreateInstance(connection, configuration, mode);
        }

        public IWezenFuseConnection CreateConnection(DtlConnection connection)
        {
            return WezenFuseConnection.CreateInstance(connection);
        }

        public IWezenVariantConfiguration CreateVariantConfiguration(string vplPath)
        {
            return WezenVariantConfiguration.CreateInstance(vplPath);
        }
    }
}
