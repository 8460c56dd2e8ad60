using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.ProductApi.ProductInformation;
using Xunit;

namespace PapiAdaptation.Tests
{
    public class PapiTests
    {
        [Fact]
        public void PapiPhoneIsReadyAndTellsItsIdentityThenGoesBackWhenUnplugged()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "device = Papi", "media = USB", "product.series = RM-840", "product.name = Nokia 311",
                "product.code = 0421 0600", "papi.productcode = 059N0K3", "software.version = V 07.05\\n01-02-13\\nRM-840",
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
                var papiConnection = new PapiConnection(selectedConnection);
                papiConnection.Initialize();
                var papi = new Papi(papiConnection, new DataPackage());
                papi.Initialize(Path.GetTempPath());
                var states = new List<PapiState>();
                string productCode = null, modelName = null, swVersion = null;
                papi.StateChanged += (sender, e) =>
                {
                    states.Add(e.NewState);
                    if (e.NewState.IsReady)
                    {
                        var information = papi.GetProduct().ProductInformation;
                        var detected = (IProductDetectionInformation3)information.ProductDetection.ProductDetectionInformation;
                        productCode = detected.ProductCode;
                        modelName = information.ProductInfo.ReadProductInfo(EnumInfoProduct.EnumInfoProductUserFriendlyName);
                        swVersion = detected.SwVersionParsed;
                    }
                };

                selectedConnection.Connection = nccdConnectivity.GetAllConnections().Single();

                Assert.True(states.Last().IsReady);
                Assert.Equal("059N0K3", productCode);
                Assert.Equal("Nokia 311", modelName);
                Assert.Equal("07.05", swVersion);

                selectedConnection.Connection = null;

                Assert.False(states.Last().IsReady);
                Assert.False(papi.IsProductConnected);
                papi.Dispose();
                papiConnection.Dispose();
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
