using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.PapiSwitchTest;
using Nokia.CareSuite.Preferences;
using Xunit;

namespace PapiPlugIns.Tests
{
    public class PapiSwitchTestTests
    {
        // Reading lists the switches that the phone has, open or closed.
        [Fact]
        public void SwitchTestListsThePhonesSwitchesWithTheirStates()
        {
            using (var session = new PapiPhoneSession("papi.switches.supported = 3", "papi.switches.state = 2"))
            using (var form = new Form())
            {
                var preferences = new Preferences(ApplicationInfo.FromAssembly(typeof(PapiSwitchTestView).Assembly))
                {
                    DirectoryPath = Path.Combine(Path.GetTempPath(), "PapiSwitchTest_" + Guid.NewGuid().ToString("N")),
                    ReadErrorPolicy = ReadErrorPolicy.ReadDefault,
                    WriteErrorPolicy = WriteErrorPolicy.CreateNewFile,
                };
                using (var view = new PapiSwitchTestView(session.Papi, session.ModeManager, preferences))
                {
                    form.Controls.Add(view);
                    form.Show();
                    ((IActivatable)view).Activate();
                    var read = (Button)view.Controls.Find("buttonRead", true).Single();
                    Assert.True(PapiPhoneSession.Until(() => read.Enabled));

                    read.PerformClick();
                    var grid = (DataGridView)view.Controls.Find("dataGridViewSwitches", true).Single();
                    Assert.True(PapiPhoneSession.Until(() => grid.Rows.Count == 2));
                    Assert.Equal("Slide Open", grid.Rows[0].Cells[0].Value + " " + grid.Rows[0].Cells[1].Value);
                    Assert.Equal("Power Closed", grid.Rows[1].Cells[0].Value + " " + grid.Rows[1].Cells[1].Value);
                    ((IActivatable)view).Deactivate();
                }
            }
        }
    }
}
