using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.DracoAccelerometerTest;
using Nokia.CareSuite.PlugIns.DracoCameraConfiguration;
using Nokia.CareSuite.PlugIns.DracoMemoryCardTest;
using Nokia.CareSuite.UI.Controls;
using Xunit;
using static DracoWezenPlugIns.Tests.DracoPlugInsTests;

namespace DracoWezenPlugIns.Tests
{
    [Collection("Simulated phone")]
    public class DracoSensorMemoryCameraTests
    {
        [Fact]
        public void MemoryCardTestTellsWhetherTheCardPassesAndAsksForLocalMode()
        {
            WithDraco(new[] { "draco.productmode = LocalPP", "draco.memorycard = present" }, (draco, endpoint) =>
            {
                var view = new DracoMemoryCardTestView(endpoint);
                view.Activate();
                var run = (Button)view.Controls.Find("buttonRunTest", true).Single();

                run.PerformClick();
                Assert.Equal("PASS", Text(view, "labelFunctionalTest"));
                StandInPhone.Set("draco.memorycard", "absent");
                run.PerformClick();
                Assert.Equal("FAIL", Text(view, "labelFunctionalTest"));

                StandInPhone.Set("draco.productmode", "Operational");
                view.Activate();
                Assert.Equal("Please change the product to local mode to run the test", Overview(view).NoteText);
                view.Deactivate();
            });
        }

        [Fact]
        public void AccelerometerTestReadsTheGravityOfThePhoneAndReportsAPhoneWithoutAccelerometer()
        {
            WithDraco(new[] { "draco.accelerometer = 0.02, -0.98, 0.051" }, (draco, endpoint) =>
            {
                var model = new DracoAccelerometerTestModel(endpoint);
                AccelerometerCoordinates read = null;
                string error = null;
                model.AccelerometerCoordinatesReceived += (sender, e) => read = read ?? e.AccelerometerCoordinates;
                model.ErrorOccured += (sender, e) => error = e.ErrorMessage;
                model.Activate();

                model.StartTest();
                Assert.True(Until(() => read != null));
                model.StopTest();
                Assert.Equal(new[] { 0.02, -0.98, 0.051 }, new[] { read.GravityX, read.GravityY, read.GravityZ });

                StandInPhone.Set("draco.accelerometer", null);
                Thread.Sleep(300);
                model.StartTest();
                Assert.True(Until(() => error != null));
                Assert.StartsWith("Invalid response from device, device responded: NoSupport", error);
                model.Deactivate();
            });
        }

        [Fact]
        public void CameraConfigurationShowsThePhonesAndTheDataPackagesDccVersionsAndWritesThePackagesOnes()
        {
            WithCameraConfiguration(Dcc("002.001"), view =>
            {
                Assert.Equal("001.000 001.004", Text(view, "camera1OldDccVersionLabel") + " " + Text(view, "camera1NewDccVersionLabel"));
                Assert.Equal("002.000 002.001", Text(view, "camera2OldDccVersionLabel") + " " + Text(view, "camera2NewDccVersionLabel"));

                ((Button)view.Controls.Find("writeButton", true).Single()).PerformClick();
                Assert.True(Until(() => Text(view, "resultMessageLabel") == "Write successful"));
                Assert.Equal("001.004", StandInPhone.Get("draco.camera0.dccversion"));
                Assert.Equal("002.001", StandInPhone.Get("draco.camera1.dccversion"));
            });
        }

        [Fact]
        public void CameraConfigurationLeavesOutACameraWhoseDccFileFailsItsCrcAndWritesTheOther()
        {
            byte[] corrupt = Dcc("002.001");
            corrupt[corrupt.Length - 1] ^= 0xFF;
            WithCameraConfiguration(corrupt, view =>
            {
                Assert.Equal("001.000 001.004", Text(view, "camera1OldDccVersionLabel") + " " + Text(view, "camera1NewDccVersionLabel"));

                ((Button)view.Controls.Find("writeButton", true).Single()).PerformClick();
                Assert.True(Until(() => Text(view, "resultMessageLabel") == "Write successful"));
                Assert.Equal("001.004", StandInPhone.Get("draco.camera0.dccversion"));
                Assert.Equal("002.000", StandInPhone.Get("draco.camera1.dccversion"));
            });
        }

        /// <summary>
        /// A Draco phone whose MAIN camera has DCC version 001.000 and FRONT camera 002.000, and a
        /// data package (RM-1035) with MAIN.dcc of version 001.004 and the given FRONT.dcc: shows and
        /// activates the camera configuration view, hands it to the test, then deactivates it.
        /// </summary>
        private static void WithCameraConfiguration(byte[] front, Action<DracoCameraConfigurationView> test)
        {
            string folder = Path.Combine(Path.GetTempPath(), "DracoCameraConfiguration_" + Guid.NewGuid().ToString("N"));
            string dcc = Path.Combine(folder, "RM-1035", "DCCProductData");
            Directory.CreateDirectory(dcc);
            File.WriteAllBytes(Path.Combine(dcc, "MAIN.dcc"), Dcc("001.004"));
            File.WriteAllBytes(Path.Combine(dcc, "FRONT.dcc"), front);
            var keys = new[]
            {
                "draco.camera0.configurationid = MAIN", "draco.camera0.dccversion = 001.000",
                "draco.camera1.configurationid = FRONT", "draco.camera1.dccversion = 002.000",
            };
            WithDraco(keys, (draco, endpoint, selectedConnection) =>
            {
                var preferences = PreferencesInFile.Create();
                preferences.GetApplicationPreferenceAccessor().WriteMany("DataPackagesSearchPath", new[] { folder });
                using (var form = new Form())
                {
                    var view = new DracoCameraConfigurationView(endpoint, new Reports(), preferences, selectedConnection);
                    form.Controls.Add(view);
                    form.Show();
                    ((IActivatable)view).Activate();
                    test(view);
                    ((IActivatable)view).Deactivate();
                }
            });
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A DCC file: its first block is the whole file, with the length at 4, the version (major at
        /// 44, minor at 48) and the CRC-32 (polynomial 0x04C11DB7, from 0) of the rest in its last four bytes.
        /// </summary>
        private static byte[] Dcc(string version)
        {
            var data = new byte[64];
            data[7] = (byte)data.Length;
            Encoding.ASCII.GetBytes(version).CopyTo(data, 44);
            uint crc = 0;
            foreach (byte b in data.Take(data.Length - 4))
            {
                crc ^= (uint)b << 24;
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 0x80000000) != 0 ? (crc << 1) ^ 0x04C11DB7 : crc << 1;
                }
            }

            for (int i = 0; i < 4; i++)
            {
                data[data.Length - 1 - i] = (byte)(crc >> (8 * i));
            }
            return data;
        }

        private static bool Until(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }

            return condition();
        }

        private static string Text(Control view, string name)
        {
            return view.Controls.Find(name, true).Single().Text;
        }

        private static PlugInOverview Overview(Control view)
        {
            return (PlugInOverview)view.Controls.Find("plugInOverview1", true).Single();
        }
    }
}
