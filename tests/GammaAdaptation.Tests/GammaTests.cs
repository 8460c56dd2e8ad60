using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Gamma.ProductInformation;
using Xunit;

namespace GammaAdaptation.Tests
{
    public class GammaTests
    {
        [Fact]
        public void GammaPhoneIsReadyAndTellsItsIdentityThenGoesBackWhenUnplugged()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "device = Gamma", "media = USB", "port = USB1", "product.name = Nokia X", "product.code = 0421 06E4",
                "gamma.productcode = 059W2Z6", "software.version = V 1.1.1.1\\n14-02-14\\nRM-980",
            });
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            try
            {
                // As the MEF container joins them.
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var deltaConnectivity = new DeltaConnectivity(fuseConnectivity, new DefaultDeltaConnectivityFilter());
                deltaConnectivity.Initialize();
                var selectedConnection = new SelectedConnection();
                var gammaIsi = new GammaIsi(selectedConnection, new DataPackage());
                gammaIsi.Initialize();
                var states = new List<GammaIsiState>();
                gammaIsi.StateChanged += (sender, e) => states.Add(e.NewState);

                selectedConnection.Connection = deltaConnectivity.GetAllConnections().Single();

                Assert.True(states.Last().IsReady);
                var information = new ProductInformation(gammaIsi.GetIsiConnectivity());
                information.Initialize();
                Assert.Equal("059W2Z6", information.ReadProductCode());
                Assert.Equal("RM-980", information.ReadTypeDesignator());
                Assert.Equal("Nokia X", information.ReadProductName());

                // A product code write is read back; one longer than the 15 characters that fit is
                // refused before anything is sent.
                information.WriteProductCode("059W300");
                Assert.Equal("059W300", information.ReadProductCode());
                Assert.Throws<ArgumentException>(() => information.WriteProductCode("059W3001234567890"));
                Assert.Equal("059W300", StandInPhone.Get("gamma.productcode"));

                selectedConnection.Connection = null;

                Assert.False(states.Last().IsReady);
                Assert.False(states.Last().IsProductConnected);
                gammaIsi.Dispose();
                deltaConnectivity.Dispose();
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                File.Delete(path);
            }
        }

        [Fact]
        public void GammaIsiWithNoPhoneYetTellsItIsNotConnected()
        {
            var gammaIsi = new GammaIsi(new SelectedConnection(), new DataPackage());
            try
            {
                GammaState state = ((IGamma)gammaIsi).GetState();

                Assert.False(state.IsProductConnected);
                Assert.False(state.IsReady);
            }
            finally
            {
                gammaIsi.Dispose();
            }
        }
    }
}
