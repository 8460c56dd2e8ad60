using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.PapiDbiBatteryInfo;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;

namespace PapiPlugIns.Tests
{
    public class PapiDbiBatteryInfoTests
    {
        [Fact]
        public void BatteryChargingCounterResetIsWrittenAndReadBack()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "device = Papi", "media = USB", "product.series = RM-840", "product.name = Nokia 311",
                "product.code = 0421 0600", "papi.productcode = 059N0K3",
                "papi.dbi.capacity = 1320", "papi.dbi.chargingcycles = 57",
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
                selectedConnection.Connection = nccdConnectivity.GetAllConnections().Single();
                Assert.True(SpinWait.SpinUntil(() => papi.IsReady, 10000));

                var model = new PapiDbiBatteryInfoModel(papi, new ActionReporting());
                var reset = new ManualResetEventSlim();
                var read = new ManualResetEventSlim();
                BatteryStatusReceivedEventArgs status = null;
                model.BatteryCounterReset += (sender, e) => reset.Set();
                model.BatteryStatusReceived += (sender, e) => { status = e; read.Set(); };
                model.Activate();
                Assert.True(read.Wait(10000));
                Assert.Equal(57, status.BatteryMeasurements.ChargingCycles);
                read.Reset();

                model.ResetBatteryChargingCounter();
                Assert.True(reset.Wait(10000));
                Assert.True(read.Wait(10000));

                Assert.Equal(1320, status.BatteryMeasurements.CurrentCapacity);
                Assert.Equal(0, status.BatteryMeasurements.ChargingCycles);
                model.Deactivate();

                selectedConnection.Connection = null;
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

        // The view shows the battery's capacity and charging cycles as the phone reports them.
        [Fact]
        public void BatteryInfoViewShowsTheCapacityAndChargingCycles()
        {
            using (var session = new PapiPhoneSession("papi.dbi.capacity = 980", "papi.dbi.chargingcycles = 212"))
            using (var form = new Form())
            using (var view = new PapiDbiBatteryInfoView(session.Papi, new ActionReporting()))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();

                var cycles = view.Controls.Find("labelChargingCycles", true).Single();
                Assert.True(PapiPhoneSession.Until(() => cycles.Text == "212"));
                Assert.Equal("980 mAh", view.Controls.Find("labelCapacity", true).Single().Text);
                Assert.True(view.Controls.Find("buttonReset", true).Single().Enabled);
                ((IActivatable)view).Deactivate();
            }
        }

        // A battery without DBI data leaves nothing to reset, and the view says so.
        [Fact]
        public void BatteryInfoViewReportsABatteryWithoutInformation()
        {
            using (var session = new PapiPhoneSession())
            using (var form = new Form())
            using (var view = new PapiDbiBatteryInfoView(session.Papi, new ActionReporting()))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();

                var result = view.Controls.Find("labelResult", true).Single();
                Assert.True(PapiPhoneSession.Until(() => result.Text == "No battery information available"));
                Assert.False(view.Controls.Find("buttonReset", true).Single().Enabled);
                ((IActivatable)view).Deactivate();
            }
        }
    }
}
