using System.IO;
using System.Linq;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest;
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

        // The ambient light sensor test reads the sensor's mode and luminance, and sets its mode.
        [Fact]
        public void AmbientLightSensorTestReadsAndSetsTheSensor()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(folder, "059N0K3.vpl"), "<VariantPackingList><Variant><FileList><File><Name>product.xml</Name><FileSubType>ProductConfiguration</FileSubType></File></FileList></Variant></VariantPackingList>");
            File.WriteAllText(Path.Combine(folder, "product.xml"), "<ProductConfiguration><LightControlConfiguration><AmbientLightSensor>true</AmbientLightSensor></LightControlConfiguration></ProductConfiguration>");
            using (var session = new PapiPhoneSession("papi.als.mode = 1", "papi.als.luminance = 250"))
            using (var form = new Form())
            using (var view = new PapiAmbientLightSensorBasicTestView(session.Papi, session.DataPackage, new ActionReporting(), session.ModeManager))
            {
                session.DataPackage.CurrentDataPackage = new DataPackageInfo("RM-840", "059N0K3", "07.71", "1", "Nokia 311", Path.Combine(folder, "059N0K3.vpl"), DataPackageOnlineAvailability.Available);
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                var read = (Button)view.Controls.Find("readLuminanceButton", true).Single();
                Assert.True(PapiPhoneSession.Until(() => read.Enabled));

                read.PerformClick();
                Assert.Equal(250m, ((NumericUpDown)view.Controls.Find("luminanceNumericTextBox", true).Single()).Value);
                var mode = (ComboBox)view.Controls.Find("alsModeComboBox", true).Single();
                Assert.Equal("Always on", mode.Text);

                mode.SelectedIndex = 2;
                ((Button)view.Controls.Find("applyButton", true).Single()).PerformClick();
                Assert.Equal("2", StandInPhone.Get("papi.als.mode"));
                ((IActivatable)view).Deactivate();
            }

            Directory.Delete(folder, true);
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
