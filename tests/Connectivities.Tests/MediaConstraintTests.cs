using System.IO;
using System.Linq;
using System.Text;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.ConnectivityMediaConstraintExtension;
using Nokia.CareSuite.PlugIns.FeatureHost;
using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;
using Xunit;

namespace Connectivities.Tests
{
    [Collection("StandInPhone")]
    public class MediaConstraintTests
    {
        private const string Configuration =
            "<FeatureSupportConfiguration xmlns='urn:careconfiguration:featuresupport:1'><SupportedFeatures>" +
            "<Feature><Name>UsbFeature</Name><Implementation>A</Implementation>" +
            "<ConnectivityMediaConstraint Type='Allow' xmlns='urn:careconfiguration:featuresupport:connectivitymedia:1'><MediaType>USB</MediaType></ConnectivityMediaConstraint></Feature>" +
            "<Feature><Name>WlanFeature</Name><Implementation>B</Implementation>" +
            "<ConnectivityMediaConstraint Type='Allow' xmlns='urn:careconfiguration:featuresupport:connectivitymedia:1'><MediaType>WLAN</MediaType></ConnectivityMediaConstraint></Feature>" +
            "</SupportedFeatures></FeatureSupportConfiguration>";

        [Fact]
        public void FiltersFeaturesByTheMediaOfTheSelectedConnection()
        {
            using (new StandInPhoneFile("device = RM-1234", "media = USB", "product.code = 0421 0600", "product.name = Test Phone"))
            {
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var nccdConnectivity = new NccdConnectivity(fuseConnectivity, new DefaultNccdConnectivityFilter());
                nccdConnectivity.Initialize();
                var selectedConnection = new SelectedConnection();
                selectedConnection.Connection = nccdConnectivity.GetAllConnections().Single();

                // The reader is joined as the shell does it (ProductSupportToolForStore.RunInternal).
                var reader = new FeatureSupportConfigurationReader();
                reader.AddExtensionReader(ConnectivityMediaConstraintReader.Instance.TryRead);
                var configuration = reader.Read(new MemoryStream(Encoding.UTF8.GetBytes(Configuration)));
                var constraint = new ConnectivityMediaFeatureSupportConstraint(selectedConnection);

                Assert.True(constraint.IsSatisfied(new FeatureImplementation("UsbFeature", typeof(object), () => null), configuration));
                Assert.False(constraint.IsSatisfied(new FeatureImplementation("WlanFeature", typeof(object), () => null), configuration));
            }
        }
    }
}
