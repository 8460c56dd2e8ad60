using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.PapiProductModeSelection;
using Nokia.CareSuite.PlugIns.ProductModePrimitives;
using Nokia.CareSuite.ProductAdaptation;
using Xunit;

namespace ProductMode.Tests
{
    public class PapiProductModeTests
    {
        [Fact]
        public void PapiPhoneModeIsReadAndSetToLocalWithTheChangeReported()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "device = Papi", "media = USB", "product.series = RM-840", "product.name = Nokia 311",
                "product.code = 0421 0600", "papi.productcode = 059N0K3", "papi.productstate = Normal",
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

                IProductModeState state = new PapiProductModeState(papi);
                var availability = new List<bool>();
                var changedModes = new List<string>();
                state.ProductModeStateChanged += (sender, e) => availability.Add(e.NewProductModeAvailable);
                state.ProductModeChanged += (sender, e) => changedModes.Add(e.ProductMode);

                selectedConnection.Connection = nccdConnectivity.GetAllConnections().Single();

                Assert.True(availability.Last());
                Assert.True(state.QueryProductModeAvailable());
                Assert.True(state.QueryCanChangeProductMode());
                Assert.Equal(new[] { "Normal", "Local", "Test" }, state.QueryAvailableProductModes());
                Assert.Equal("Normal", state.QueryCurrentMode());

                // As the product mode view changes it: in the set mode dialog, on the device scheduler.
                using (var dialog = new SetModeDialog(new CancellationTokenSource(), state, new DeviceOperationScheduler(), "Local"))
                {
                    dialog.ShowDialog();
                    Assert.Equal(ProductModeChangeResult.Succeeded, dialog.Result);
                }

                Assert.Equal(new[] { "Local" }, changedModes);
                Assert.Equal("Local", state.QueryCurrentMode());
                Assert.Equal("Local", StandInPhone.Get("papi.productstate"), ignoreCase: true);

                selectedConnection.Connection = null;

                Assert.False(availability.Last());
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
