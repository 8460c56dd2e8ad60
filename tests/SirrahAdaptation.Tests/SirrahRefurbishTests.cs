using System;
using System.Linq;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.SirrahRefurbish;
using Nokia.CareSuite.PlugIns.SirrahRefurbish.RefurbishDialog;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.FiReReporting;
using TestSupport;
using Xunit;

namespace SirrahAdaptation.Tests
{
    public class SirrahRefurbishTests
    {
        [Fact]
        public void RefurbishReportTellsThePhonesProductCodeAndGradesANewerPackageAsAnUpgrade()
        {
            using (new PhoneFile(
                "device = Sirrah", "media = USB", "port = USB1&0", "product.name = Nokia 130",
                "product.code = 0421 069A", "sirrah.productcode = 059V0R4", "software.version = V 13.10.11"))
            {
                // As the MEF container joins them.
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var maukkaConnectivity = new MaukkaConnectivity(fuseConnectivity, new DefaultMaukkaConnectivityFilter());
                maukkaConnectivity.Initialize();
                var selectedConnection = new SelectedConnection();
                var sirrahIsi = new SirrahIsi(selectedConnection, new DataPackage());
                sirrahIsi.Initialize();
                selectedConnection.Connection = maukkaConnectivity.GetAllConnections().Single();
                var dataPackage = new DataPackageInfo("RM-1035", "059V0R4", "13.20.11", "1", "Nokia 130", "/tmp/rm1035.vpl", DataPackageOnlineAvailability.Available);

                var reportData = new ReportData("Refurbish");
                new ReportDataProvider(null, sirrahIsi, dataPackage, new SirrahComponentsFactory()).FillInReportData(reportData);

                Assert.Equal("059V0R4", reportData.ProductCode);
                Assert.Equal("V 13.10.11", reportData.OldFirmwareVersion);
                Assert.Equal(FirmwareGrading.Upgrade, reportData.FirmwareGrading);

                selectedConnection.Connection = null;
                sirrahIsi.Dispose();
                maukkaConnectivity.Dispose();
            }
        }
    }
}
