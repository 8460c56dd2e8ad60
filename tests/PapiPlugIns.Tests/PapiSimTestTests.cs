using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.PapiSimTest;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Xunit;

namespace PapiPlugIns.Tests
{
    public class PapiSimTestTests
    {
        [Fact]
        public void SimTestReadsTheStatusOfEachSimSlotOfThePhone()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "device = Papi", "media = USB", "product.series = RM-840", "product.name = Nokia 311",
                "product.code = 0421 0600", "papi.productcode = 059N0K3", "papi.productstate = Test",
                "papi.sim1.status = OK",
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

                using (var form = new Form())
                using (var view = new PapiSimTestView(papi, null, new PapiProductModeManager(papi)))
                {
                    form.Controls.Add(view);
                    form.Show();
                    ((IActivatable)view).Activate();

                    var button = (Button)view.Controls.Find("buttonReadSimStatus", true).Single();
                    Assert.True(button.Enabled);
                    button.PerformClick();

                    Assert.Equal("Passed", view.Controls.Find("labelSim1Status", true).Single().Text);
                    Assert.Equal("N/A", view.Controls.Find("labelSim2Status", true).Single().Text);
                    ((IActivatable)view).Deactivate();
                }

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

        // A change of the phone out of Test mode takes the SIM test away.
        [Fact]
        public void SimTestIsDisabledWhenThePhoneLeavesTestMode()
        {
            using (var session = new PapiPhoneSession("papi.sim1.status = OK"))
            using (var form = new Form())
            using (var view = new PapiSimTestView(session.Papi, null, session.ModeManager))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                var button = (Button)view.Controls.Find("buttonReadSimStatus", true).Single();
                Assert.True(button.Enabled);

                session.ModeManager.SetProductMode(PapiProductMode.Normal);

                Assert.False(button.Enabled);
                ((IActivatable)view).Deactivate();
            }
        }
    }
}
