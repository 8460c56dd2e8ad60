using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.PapiCameraConfiguration;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Xunit;

namespace PapiPlugIns.Tests
{
    public class PapiCameraConfigurationTests
    {
        // The cameras' DCC versions are shown beside the data package's, and writing gives the
        // cameras the package's configuration.
        [Fact]
        public void CameraConfigurationWritesTheDataPackagesDccFilesIntoTheCameras()
        {
            using (var session = new PapiPhoneSession(
                "papi.camera0.configurationid = MAIN", "papi.camera0.dccversion = 1.0", "papi.dcc.MAIN.version = 1.4",
                "papi.camera1.configurationid = FRONT", "papi.camera1.dccversion = 2.0", "papi.dcc.FRONT.version = 2.1"))
            using (var form = new Form())
            using (var view = Activated(session, form, true))
            {
                Assert.Equal("1.0 1.4", Text(view, "cameraPanel1CurrentVersion") + " " + Text(view, "cameraPanel1NewVersion"));
                Assert.Equal("2.0 2.1", Text(view, "cameraPanel2CurrentVersion") + " " + Text(view, "cameraPanel2NewVersion"));

                ((Button)view.Controls.Find("writeButton", true).Single()).PerformClick();
                Assert.True(PapiPhoneSession.Until(() => Text(view, "resultMessageLabel") == "Write successful"));
                Assert.Equal("1.4", StandInPhone.Get("papi.camera0.dccversion"));
                Assert.Equal("2.1", StandInPhone.Get("papi.camera1.dccversion"));
                ((IActivatable)view).Deactivate();
            }
        }

        // Without DCC files beside the data package nothing can be written, and the view says so.
        [Fact]
        public void CameraConfigurationWithoutDccFilesWarnsAndDoesNotWrite()
        {
            using (var session = new PapiPhoneSession("papi.camera0.configurationid = MAIN", "papi.camera0.dccversion = 1.0"))
            using (var form = new Form())
            using (var view = Activated(session, form, false))
            {
                var overview = (PlugInOverview)view.Controls.Find("plugInOverview", true).Single();
                Assert.True(overview.WarningVisible);
                Assert.Equal("DCC files not found on disc.", overview.NoteText);
                Assert.False(view.Controls.Find("writeButton", true).Single().Enabled);
                ((IActivatable)view).Deactivate();
            }
        }

        // A data package chosen before the phone is connected: the cameras are read once the phone
        // is there, and writing gives them the package's configuration.
        [Fact]
        public void CameraConfigurationReadsTheCamerasOfAPhoneConnectedAfterThePackageWasChosen()
        {
            using (var session = new PapiPhoneSession(
                "papi.camera0.configurationid = MAIN", "papi.camera0.dccversion = 1.0", "papi.dcc.MAIN.version = 1.4"))
            using (var form = new Form())
            {
                session.Unplug();
                using (var view = Activated(session, form, true))
                {
                    session.Plug();
                    Assert.True(PapiPhoneSession.Until(() => Text(view, "cameraPanel1NewVersion") == "1.4"));

                    ((Button)view.Controls.Find("writeButton", true).Single()).PerformClick();
                    Assert.True(PapiPhoneSession.Until(() => Text(view, "resultMessageLabel") == "Write successful"));
                    Assert.Equal("1.4", StandInPhone.Get("papi.camera0.dccversion"));
                    ((IActivatable)view).Deactivate();
                }
            }
        }

        private static PapiCameraConfigurationView Activated(PapiPhoneSession session, Form form, bool withDccFiles)
        {
            string folder = Path.Combine(Path.GetTempPath(), "PapiCameraConfiguration_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            if (withDccFiles)
            {
                File.WriteAllText(Path.Combine(folder, "dcc_main.fpl"), string.Empty);
            }

            session.DataPackage.CurrentDataPackage = new DataPackageInfo("RM-840", "059N0K3", "07.71", "1", "Nokia 311", Path.Combine(folder, "rm840.vpl"), DataPackageOnlineAvailability.Available);
            var view = new PapiCameraConfigurationView(session.Papi, new ActionReporting(), session.DataPackage);
            form.Controls.Add(view);
            form.Show();
            ((IActivatable)view).Activate();
            return view;
        }

        private static string Text(Control view, string name)
        {
            return view.Controls.Find(name, true).Single().Text;
        }
    }
}
