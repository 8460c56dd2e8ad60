using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Xunit;

namespace Connectivities.Tests
{
    [Collection("StandInPhone")]
    public class CompositeConnectivityTests
    {
        [Fact]
        public void AReidentifiedPhoneGivesItsCompositeConnectionTheNewName()
        {
            using (new StandInPhoneFile("device = RM-820", "media = USB", "port = 6&1A2B3C&0&2", "product.code = 0421 067C", "product.name = Lumia A"))
            {
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var compositeConnectivity = new CompositeConnectivity(fuseConnectivity, new DefaultCompositeConnectivityFilter());
                compositeConnectivity.Initialize();

                StandInPhone.Set("product.name", "Lumia B");
                DetectionClass.Reidentify();

                Assert.Equal("Lumia B", compositeConnectivity.GetAllConnections().Single().ProductName);
            }
        }
    }
}
