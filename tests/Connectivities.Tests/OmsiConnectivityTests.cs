using Nokia.CareSuite.Connectivity;
using Xunit;

namespace Connectivities.Tests
{
    public class OmsiConnectivityTests
    {
        [Fact]
        public void GivesNoOclConnectionForAConnectionThatIsNotListed()
        {
            var connectivity = new OmsiConnectivity();

            Assert.Null(connectivity.GetOclConnection("OMSI1"));
        }
    }
}
