using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.PapiTouchDisplayTest;
using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration;
using Nokia.CareSuite.UI.Controls.Plugin;
using Xunit;

namespace PapiPlugIns.Tests
{
    public class PapiTouchTestsTests
    {
        private const string Layout240By400 =
            "<TouchpadConfiguration><LayoutSettings><Resolution><XPixel>240</XPixel><YPixel>400</YPixel></Resolution>" +
            "<ShiftPixel><X>7</X><Y>7</Y></ShiftPixel></LayoutSettings></TouchpadConfiguration>";

        // The cursor follows the touches; raw coordinates are shifted to pixels by the data package's layout.
        [Fact]
        public void TouchDisplayTestShowsWhereThePhoneIsTouched()
        {
            using (var session = new PapiPhoneSession("papi.touchpad.touches = 7680,12800,Down; 7680,12800,Up; 23040,38400,Down"))
            using (var form = new Form())
            using (var view = new PapiTouchDisplayTestView(session.Papi, session.ModeManager, session.DataPackage))
            {
                SelectDataPackage(session, Layout240By400);
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                var coordinates = view.Controls.Find("labelCoordinates", true).Single();

                Assert.True(PapiPhoneSession.Until(() => coordinates.Text == "X: 180   Y: 300"));
                Assert.True(view.TouchDisplayVisible);
                ((IActivatable)view).Deactivate();
            }
        }

        // A phone of the built-in layouts needs no data package; a touch beyond the edge stays on the screen.
        [Fact]
        public void TouchDisplayTestScalesKnownPhonesByTheirLayoutAndKeepsTouchesOnTheScreen()
        {
            using (var session = new PapiPhoneSession("product.series = RM-838", "papi.touchpad.touches = 40000,25600,Down"))
            using (var form = new Form())
            using (var view = new PapiTouchDisplayTestView(session.Papi, session.ModeManager, session.DataPackage))
            {
                session.DataPackage.CurrentDataPackage = null;
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                var coordinates = view.Controls.Find("labelCoordinates", true).Single();

                Assert.True(PapiPhoneSession.Until(() => coordinates.Text == "X: 240   Y: 200"));
                ((IActivatable)view).Deactivate();
            }
        }

        // A data package without the touchpad layout shows why the test can't run.
        [Fact]
        public void TouchDisplayTestWarnsWhenTheDataPackageHasNoTouchpadLayout()
        {
            using (var session = new PapiPhoneSession())
            using (var form = new Form())
            using (var view = new PapiTouchDisplayTestView(session.Papi, session.ModeManager, session.DataPackage))
            {
                SelectDataPackage(session, string.Empty);
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();

                Assert.True(PapiPhoneSession.Until(() => view.OverviewWarningVisible));
                Assert.Equal("Failed to read the touch display configuration from the data package of the product.", view.OverviewWarningText);
                Assert.False(view.TouchDisplayVisible);
                ((IActivatable)view).Deactivate();
            }
        }

        // The first touch is the pen's state at the start; lifts and repeats are no points. The three points are written.
        [Fact]
        public void CalibrationWritesTheThreeTouchedPointsToThePhone()
        {
            using (var session = new PapiPhoneSession("papi.touchpad.touches = 0,0,Up; 3000,3000,Down; 3000,3000,Up; 3000,3000,Down; 28000,3000,Down; 15000,48000,Down"))
            using (var form = new Form())
            using (var view = new PapiTouchpadCalibrationView(session.Papi, session.ModeManager, session.DataPackage))
            {
                SelectDataPackage(session, Layout240By400);
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                var start = (Button)view.Controls.Find("buttonStartStop", true).Single();
                Assert.True(PapiPhoneSession.Until(() => start.Enabled));
                Assert.Equal(new System.Drawing.Size(240, 400), view.TouchScreenSize);

                start.PerformClick();
                Assert.True(PapiPhoneSession.Until(() => view.CalibrationStatusVisible));
                Assert.Equal("3000,3000;28000,3000;15000,48000", StandInPhone.Get("papi.touchpad.calibration"));
                Assert.Equal("The touchpad was calibrated and the calibration was written to the product.", ((PluginResult)view.Controls.Find("plugInResult1", true).Single()).MessageLabel);
                Assert.True(start.Enabled);
                ((IActivatable)view).Deactivate();
            }
        }

        // Leaving the screen stops a running calibration; back on the screen, a new one runs to its end.
        [Fact]
        public void CalibrationStoppedByLeavingTheScreenStartsAgain()
        {
            using (var session = new PapiPhoneSession("papi.touchpad.touches = 0,0,Up; 3000,3000,Down"))
            using (var form = new Form())
            using (var view = new PapiTouchpadCalibrationView(session.Papi, session.ModeManager, session.DataPackage))
            {
                SelectDataPackage(session, Layout240By400);
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                var start = (Button)view.Controls.Find("buttonStartStop", true).Single();
                Assert.True(PapiPhoneSession.Until(() => start.Enabled));
                start.PerformClick();
                Assert.True(PapiPhoneSession.Until(() => StandInPhone.Get("papi.touchpad.touches") == "3000,3000,Down"));
                ((IActivatable)view).Deactivate();
                System.Threading.Thread.Sleep(500);

                StandInPhone.Set("papi.touchpad.touches", "0,0,Up; 3000,3000,Down; 28000,3000,Down; 15000,48000,Down");
                ((IActivatable)view).Activate();
                Assert.True(PapiPhoneSession.Until(() => start.Enabled));
                start.PerformClick();
                Assert.True(PapiPhoneSession.Until(() => view.CalibrationStatusVisible));
                Assert.Equal("3000,3000;28000,3000;15000,48000", StandInPhone.Get("papi.touchpad.calibration"));
                ((IActivatable)view).Deactivate();
            }
        }

        // Without a data package there is no layout to calibrate against.
        [Fact]
        public void CalibrationCannotStartWithoutADataPackage()
        {
            using (var session = new PapiPhoneSession())
            using (var form = new Form())
            using (var view = new PapiTouchpadCalibrationView(session.Papi, session.ModeManager, session.DataPackage))
            {
                session.DataPackage.CurrentDataPackage = null;
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();

                Assert.True(PapiPhoneSession.Until(() => view.OverviewWarningVisible));
                Assert.StartsWith("Failed to read the touchpad configuration", view.OverviewWarningText);
                Assert.False(((Button)view.Controls.Find("buttonStartStop", true).Single()).Enabled);
                ((IActivatable)view).Deactivate();
            }
        }

        // Outside Test mode the calibration is still offered, with a warning.
        [Fact]
        public void CalibrationOutsideTestModeWarnsButCanStart()
        {
            using (var session = new PapiPhoneSession("papi.productstate = Normal"))
            using (var form = new Form())
            using (var view = new PapiTouchpadCalibrationView(session.Papi, session.ModeManager, session.DataPackage))
            {
                SelectDataPackage(session, Layout240By400);
                form.Controls.Add(view);
                form.Show();
                ((IActivatable)view).Activate();
                var start = (Button)view.Controls.Find("buttonStartStop", true).Single();

                Assert.True(PapiPhoneSession.Until(() => start.Enabled));
                Assert.True(view.OverviewWarningVisible);
                Assert.StartsWith("The product should be in Test mode", view.OverviewWarningText);
                ((IActivatable)view).Deactivate();
            }
        }

        /// <summary>Selects a data package whose product configuration holds the given touchpad configuration.</summary>
        private static void SelectDataPackage(PapiPhoneSession session, string touchpadConfiguration)
        {
            string folder = Path.Combine(Path.GetTempPath(), "papi-touch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "product.xml"), "<ProductConfiguration>" + touchpadConfiguration + "</ProductConfiguration>");
            string vpl = Path.Combine(folder, "rm840.vpl");
            File.WriteAllText(vpl, "<VariantPackingList><Variant><FileList><File><Name>product.xml</Name>" +
                "<FileSubType>ProductConfiguration</FileSubType></File></FileList></Variant></VariantPackingList>");
            session.DataPackage.CurrentDataPackage = new DataPackageInfo("RM-840", "059N0K3", "07.71", "1", "Nokia 311", vpl, DataPackageOnlineAvailability.Available);
        }
    }
}
