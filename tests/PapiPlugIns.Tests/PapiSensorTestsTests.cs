using System.Linq;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.PapiLightTest;
using Nokia.CareSuite.PlugIns.PapiLightsTest;
using Nokia.CareSuite.PlugIns.PapiProximitySensorTest;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;

namespace PapiPlugIns.Tests
{
    public class PapiSensorTestsTests
    {
        // The lights test turns the phone's first light and its torch on and off.
        [Fact]
        public void LightsTestSwitchesThePhonesLightAndTorch()
        {
            using (var session = new PapiPhoneSession("papi.lights = KEYBOARD, DISPLAY"))
            using (var form = new Form())
            using (var view = new PapiLightsTestView(session.Papi, new ActionReporting(), session.ModeManager))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                var light = (CheckBox)view.Controls.Find("checkBoxLight1", true).Single();
                Assert.True(PapiPhoneSession.Until(() => light.Text == "KEYBOARD"));

                light.Checked = true;
                Assert.Equal("10000 #FFFFFF", StandInPhone.Get("papi.light.keyboard"));
                light.Checked = false;
                Assert.Equal("0", StandInPhone.Get("papi.light.keyboard"));

                ((CheckBox)view.Controls.Find("checkBoxFlash", true).Single()).Checked = true;
                Assert.Equal("On", StandInPhone.Get("papi.torch"));
                ((IActivatable)view).Deactivate();
            }
        }

        // The light test lights the chosen light of the phone fully in white, and turns it off.
        [Fact]
        public void LightTestLightsTheChosenLightUntilTurnedOff()
        {
            using (var session = new PapiPhoneSession("papi.lights = KEYBOARD, DISPLAY"))
            using (var form = new Form())
            using (var view = new PapiLightTestView(session.Papi, session.DataPackage, new ActionReporting(), session.ModeManager))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                var target = (ComboBox)view.Controls.Find("targetComboBox", true).Single();
                var state = (ComboBox)view.Controls.Find("stateComboBox", true).Single();
                var apply = (Button)view.Controls.Find("applyButton", true).Single();
                Assert.True(PapiPhoneSession.Until(() => target.Items.Count == 2));

                target.SelectedIndex = 1;
                state.SelectedItem = "On";
                apply.PerformClick();
                Assert.Equal("10000 #FFFFFF", StandInPhone.Get("papi.light.display"));

                state.SelectedItem = "Off";
                apply.PerformClick();
                Assert.Equal("0", StandInPhone.Get("papi.light.display"));
                ((IActivatable)view).Deactivate();
            }
        }

        // Reading the proximity sensor shows whether it is covered.
        [Fact]
        public void ProximitySensorTestShowsWhetherTheSensorIsCovered()
        {
            using (var session = new PapiPhoneSession("papi.proximity = Covered"))
            using (var form = new Form())
            using (var view = new PapiProximitySensorTestView(session.Papi))
            {
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                var read = (Button)view.Controls.Find("readButton", true).Single();
                Assert.True(PapiPhoneSession.Until(() => read.Enabled));

                read.PerformClick();
                var status = view.Controls.Find("labelSensorStatus", true).Single();
                Assert.True(PapiPhoneSession.Until(() => status.Text == "covered"));
                ((IActivatable)view).Deactivate();
            }
        }
    }
}
