using System.Collections.Generic;
using System.Linq;
using Nokia.CareSuite.Connectivity;
using Xunit;

namespace Connectivities.Tests
{
    [Collection("StandInPhone")]
    public class ConnectionManagerTests
    {
        [Fact]
        public void ListsTheConnectedPhoneAndItsConnection()
        {
            using (new StandInPhoneFile(
                "device = RM-1234",
                "media = USB",
                "product.code = 0421 0600",
                "product.name = Test Phone",
                "product.series = RM-1234"))
            {
                // Joined as the shell does it (ProductSupportToolForStore.RunInternal).
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var nccdConnectivity = new NccdConnectivity(fuseConnectivity, new DefaultNccdConnectivityFilter());
                var wp7Connectivity = new Wp7Connectivity(fuseConnectivity, new DefaultWp7ConnectivityFilter());
                var wp8Connectivity = new Wp8Connectivity(fuseConnectivity, new DefaultWp8ConnectivityFilter());
                nccdConnectivity.Initialize();
                wp7Connectivity.Initialize();
                wp8Connectivity.Initialize();
                var connectionManager = new ConnectionManager();
                connectionManager.Initialize(new List<IConnectivity> { nccdConnectivity, wp7Connectivity, wp8Connectivity });

                var connection = connectionManager.GetAllConnections().Single();

                Assert.True(connection.ProductConnected);
                Assert.True(connection.ProductIdentified);
                Assert.Equal("Test Phone", connection.ProductName);
                Assert.Equal("RM-1234", connection.ProductType);
                Assert.Equal("USB", ((IMediaTypeProvider)connection).MediaType);
            }
        }

        [Fact]
        public void WindowsPhone8IsListedOnceByItsPortThroughTheWp8Connectivity()
        {
            using (new StandInPhoneFile("device = RM-820", "media = USB", "port = 6&1A2B3C&0&2", "product.code = 0421 0660"))
            {
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var nccdConnectivity = new NccdConnectivity(fuseConnectivity, new DefaultNccdConnectivityFilter());
                var wp8Connectivity = new Wp8Connectivity(fuseConnectivity, new DefaultWp8ConnectivityFilter());
                nccdConnectivity.Initialize();
                wp8Connectivity.Initialize();
                var connectionManager = new ConnectionManager();
                connectionManager.Initialize(new List<IConnectivity> { nccdConnectivity, wp8Connectivity });

                var connection = connectionManager.GetAllConnections().Single();

                Assert.IsType<Wp8ConnectionInternal>(connection);
                Assert.Equal("6&1A2B3C&0", connection.ConnectionId);
            }
        }
    }
}
