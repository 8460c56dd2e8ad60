/*
 * Wraps a firmware repository client to look up the latest variant package information for a
 * product. Both constructors configure the client with fixed server addresses and access
 * properties using the default web proxy.
 */
using Nokia.Enterprise.Repository;
using Nokia.Enterprise.Repository.Firmware;
using System.Net;

namespace Nokia.CareSuite.MultiTools.Papi.OnlineRepository
{
    internal class OnlineDataPackageAccess : IOnlineDataPackageAccess
    {
        readonly FirmwareRepository firmwareRepository;

        public OnlineDataPackageAccess()
            : this(new FirmwareRepository())
        {

        }

        internal OnlineDataPackageAccess(FirmwareRepository firmwareRepository)
        {
            this.firmwareRepository = firmwareRepository;
            // These fixed server settings replace any access properties already set on the
            // supplied repository client.
            ServerConfiguration serverConfig = new ServerConfiguration("Ext", "https://www.repository.example/caresuite/get_params.do?application_id=2", "https://www.repository.example/caresuite/CareSuite", false, default(AuthenticationMethod));
            this.firmwareRepository.AccessProperties = new ServerAccessProperties(string.Empty, string.Empty, "MSU", "1.0", "Nokia", serverConfig, WebRequest.DefaultWebProxy);
        }

        public VariantPackageInfo GetLatestVariantPackageInfo(string productType, string productCode)
        {
            // The repository call takes productCode first and productType second, the reverse of
            // this method's own parameter order.
            return firmwareRepository.GetVariantPackageInfo(productCode, productType);
        }
    }
}
