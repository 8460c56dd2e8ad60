using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Wezen.Product.Information;
using Xunit;

namespace WezenAdaptation.Tests
{
    public class WezenAdaptationTests : IDisposable
    {
        private const string PhoneId = "{3E0C1D77-2B1A-4C5E-9F60-5A7E00000010}";

        private readonly string phoneFile = Path.GetTempFileName();

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("STANDIN_PHONE", null);
            File.Delete(this.phoneFile);
        }

        private void UsePhone(params string[] lines)
        {
            File.WriteAllLines(this.phoneFile, lines);
            Environment.SetEnvironmentVariable("STANDIN_PHONE", this.phoneFile);
            StandInPhone.Reset();
        }

        [Fact]
        public void ConnectedWezenPhoneIsReadyAndReadsItsIdentityUntilUnplugged()
        {
            this.UsePhone(
                "device = Wezen",
                "connection.id = " + PhoneId,
                "product.code = 0421 05EF",
                "product.name = Wezen 800",
                "wezen.productcode = 059K4T1",
                "software.version = 1.24.0");
            WezenPhone.NcsdService.Register();

            // Joined as the shell joins them (ProductSupportToolForStore.RunInternal).
            var fuseConnectivity = new FuseConnectivity();
            fuseConnectivity.LoadFuse();
            var wp7Connectivity = new Wp7Connectivity(fuseConnectivity, new DefaultWp7ConnectivityFilter());
            wp7Connectivity.Initialize();
            var connectionManager = new ConnectionManager();
            connectionManager.Initialize(new List<IConnectivity> { wp7Connectivity });
            var selectedConnection = new SelectedConnection();
            var wezenConnection = new WezenConnection(selectedConnection);
            wezenConnection.Initialize();
            var wezen = new Wezen(wezenConnection, new DataPackage());
            wezen.Initialize();

            var states = new List<WezenState>();
            wezen.StateChanged += (sender, e) => states.Add(e.NewState);

            selectedConnection.Connection = connectionManager.GetAllConnections().Single();

            Assert.Equal(PhoneId, states.Last().ConnectionId);
            Assert.True(states.Last().IsProductConnected);
            Assert.True(states.Last().IsReady);

            // Read as the Wezen plug-ins read it, on the adaptation's connection.
            var information = WezenInformation.CreateInstance(wezen.GetConnection());
            try
            {
                information.Initialize();
                Assert.Equal("059K4T1", information.GetProductCode());
                Assert.Equal("Wezen 800", information.GetModelName());
                Assert.Equal("1.24.0", information.GetSwVersion());
            }
            finally
            {
                information.Release();
            }

            // Unplugged: the phone is gone and its connection is no longer selected.
            this.UsePhone();
            selectedConnection.Connection = null;

            Assert.False(states.Last().IsProductConnected);
            Assert.False(states.Last().IsReady);
            Assert.Null(wezen.GetConnection());
        }
    }
}
