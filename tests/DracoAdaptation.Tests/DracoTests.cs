using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Draco.Connectivity.Connection;
using Nokia.Draco.Pegasus.ProductInformation;
using Xunit;

namespace DracoAdaptation.Tests
{
    public class DracoTests
    {
        [Fact]
        public void DracoPhoneIsReadyAndTellsItsIdentityThenGoesBackWhenUnplugged()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "device = Draco", "media = USB", "product.series = RM-1035", "product.name = Nokia 220",
                "product.code = 0421 0600", "draco.productcode = 059W8J1", "software.version = V 10.01.11\\n15-01-14\\nRM-1035",
            });
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            try
            {
                // As the shell's RunInternal joins them.
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var nccdConnectivity = new NccdConnectivity(fuseConnectivity, new DefaultNccdConnectivityFilter());
                nccdConnectivity.Initialize();
                var selectedConnection = new SelectedConnection();
                var dracoConnection = new DracoConnection(selectedConnection);
                dracoConnection.Initialize();
                var draco = new Draco(dracoConnection);
                draco.Initialize();
                var states = new List<DracoState>();
                draco.StateChanged += (sender, e) => states.Add(e.NewState);

                selectedConnection.Connection = nccdConnectivity.GetAllConnections().Single();

                Assert.True(states.Last().IsReady);
                var productInfo = ProductInfo.CreateInstance(draco.GetConnection());
                productInfo.Initialize();
                Assert.Equal("059W8J1", productInfo.ReadProductCode());
                Assert.Equal("Nokia 220", productInfo.ReadProductName());
                Assert.Equal("V 10.01.11", productInfo.ReadMcuswVersion().Split('\n')[0]);
                productInfo.Release();

                // A connection released by one job is initialized again by the next one.
                var fuseConnection = (IDracoFuseConnection)draco.GetConnection();
                fuseConnection.Release();
                fuseConnection.Initialize();
                productInfo = ProductInfo.CreateInstance(draco.GetConnection());
                productInfo.Initialize();
                Assert.Equal("059W8J1", productInfo.ReadProductCode());
                productInfo.Release();

                selectedConnection.Connection = null;

                Assert.False(states.Last().IsReady);
                Assert.False(states.Last().IsProductConnected);
                draco.Dispose();
                dracoConnection.Dispose();
                nccdConnectivity.Dispose();
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                File.Delete(path);
            }
        }
    }
}
