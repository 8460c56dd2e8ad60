using System;
using System.Collections.Generic;
using System.Linq;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Sirrah.Info;
using TestSupport;
using Xunit;

namespace SirrahAdaptation.Tests
{
    public class SirrahTests
    {
        [Fact]
        public void SirrahPhoneIsReadyAndTellsItsIdentityThenGoesBackWhenUnplugged()
        {
            using (new PhoneFile(
                "device = Sirrah", "media = USB", "port = USB1&0", "product.name = Nokia 130",
                "product.code = 0421 069A", "sirrah.productcode = 059V0R4", "software.version = V 13.10.11\\n11-05-17\\nRM-1035"))
            {
                // As the MEF container joins them.
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var maukkaConnectivity = new MaukkaConnectivity(fuseConnectivity, new DefaultMaukkaConnectivityFilter());
                maukkaConnectivity.Initialize();
                var selectedConnection = new SelectedConnection();
                var sirrahIsi = new SirrahIsi(selectedConnection, new DataPackage());
                sirrahIsi.Initialize();
                var states = new List<SirrahIsiState>();
                sirrahIsi.StateChanged += (sender, e) => states.Add(e.NewState);

                selectedConnection.Connection = maukkaConnectivity.GetAllConnections().Single();

                Assert.True(states.Last().IsReady);
                Assert.Equal("Nokia 130", selectedConnection.Connection.ProductName);
                var sirrahInfo = SirrahInfo.CreateInstance(sirrahIsi.GetIsiConnectivity());
                sirrahInfo.Initialize();
                Assert.Equal("059V0R4", sirrahInfo.ReadProductCode());
                Assert.Equal("RM-1035", sirrahInfo.ReadTypeDesignator());
                Assert.Equal("13.10.11", sirrahInfo.ReadParsedSwVersion());

                selectedConnection.Connection = null;

                Assert.False(states.Last().IsReady);
                Assert.False(states.Last().IsProductConnected);
                sirrahIsi.Dispose();
                maukkaConnectivity.Dispose();
            }
        }

        [Fact]
        public void SirrahPhoneStaysAttachedWhenItsConnectionIsUpdatedUnchanged()
        {
            using (new PhoneFile("device = Sirrah", "media = USB", "port = USB1&0", "product.code = 0421 069A"))
            {
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var maukkaConnectivity = new MaukkaConnectivity(fuseConnectivity, new DefaultMaukkaConnectivityFilter());
                maukkaConnectivity.Initialize();
                var selectedConnection = new SelectedConnection();
                var sirrahIsi = new SirrahIsi(selectedConnection, new DataPackage());
                sirrahIsi.Initialize();
                var states = new List<SirrahIsiState>();
                sirrahIsi.StateChanged += (sender, e) => states.Add(e.NewState);
                selectedConnection.Connection = maukkaConnectivity.GetAllConnections().Single();
                var count = states.Count;

                selectedConnection.Connection = selectedConnection.Connection;

                Assert.Equal(count, states.Count);
                Assert.True(sirrahIsi.GetState().IsReady);
                sirrahIsi.Dispose();
                maukkaConnectivity.Dispose();
            }
        }
    }
}
