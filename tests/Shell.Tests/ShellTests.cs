using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

namespace Shell.Tests
{
    public class ShellTests
    {
        private const string MainWindowTitle = "Product Support Tool For Store - Nokia Care Suite";

        private static string PapiPhoneFile()
        {
            string phoneFile = Path.GetTempFileName();
            File.WriteAllLines(phoneFile, new[]
            {
                "device = Papi", "media = USB", "product.series = RM-920", "product.name = Papi RM-920",
                "product.code = 0421 0600", "papi.productcode = 059N0K3", "software.version = V 07.05\\n01-02-13\\nRM-920"
            });
            return phoneFile;
        }

        [Fact]
        public void StartShowsTheMainWindowWithNoPhone()
        {
            ShellProgram.InstallProductApi();
            using (var program = new ShellProgram(null))
            {
                Assert.True(program.WaitForWindow(MainWindowTitle, TimeSpan.FromSeconds(90)));
                Assert.False(program.HasExited);
            }
        }

        [Fact]
        public void AFeatureGroupOfAPapiPhoneListsItsFeaturesAndOpensTheChosenOne()
        {
            string phoneFile = PapiPhoneFile();
            ShellProgram.InstallProductApi();
            try
            {
                using (var program = new ShellProgram(phoneFile))
                {
                    // RM-920's feature support lists its tests, the SIM test among them, in the group "Tests".
                    Assert.True(program.WaitForWindow("     Tests", TimeSpan.FromSeconds(90)));
                    Rectangle group = ShellProgram.WindowBounds("     Tests");

                    // The group's pop-up opens beside the button, one entry of 22 pixels each, listing every
                    // feature of the group (the unsupported ones greyed out); one of them opens the SIM test.
                    bool simTestOpened = false;
                    for (int entry = 0; entry < 20 && !simTestOpened; entry++)
                    {
                        ShellProgram.Click(group.X + group.Width / 2, group.Y + group.Height / 2);
                        Thread.Sleep(2500);
                        ShellProgram.Click(group.Right + 40, group.Y + 13 + entry * 22);
                        simTestOpened = program.WaitForWindow("Read SIM Status", TimeSpan.FromSeconds(5));

                        // A click on the empty panel above the groups closes a pop-up that is still open.
                        ShellProgram.Click(group.X + 20, group.Y - 60);
                    }

                    Assert.True(simTestOpened);
                }
            }
            finally
            {
                File.Delete(phoneFile);
            }
        }

        [Fact]
        public void TheDracoFeaturesOfADracoPhoneOpenFromTheTestsPopUpAndTheFeatureList()
        {
            string phoneFile = Path.GetTempFileName();
            File.WriteAllLines(phoneFile, new[]
            {
                "device = Draco", "product.series = RM-639", "product.name = Draco RM-639", "product.code = 0421 0600",
                "draco.productcode = 059W8J1", "draco.imei = 004401234567891", "software.version = V 10.01.11\\n15-01-14\\nRM-639"
            });
            ShellProgram.InstallProductApi();
            try
            {
                using (var program = new ShellProgram(phoneFile))
                {
                    Assert.True(program.WaitForWindow("     Tests", TimeSpan.FromSeconds(90)));
                    Rectangle group = ShellProgram.WindowBounds("     Tests");

                    // The Draco views import the shell's Draco device endpoint. Each opened view shows its
                    // header, a window titled with the feature's name. Each entry of the pop-up is clicked
                    // once (a greyed one leaves the pop-up open and opens nothing).
                    var features = new List<string> { "Accelerometer Test", "Audio Input Test", "Keyboard Test", "Memory Card Test", "Pattern Test", "Selftest", "Touch Display Test" };
                    var opened = new List<string>();
                    for (int entry = 0; entry < 24 && opened.Count < features.Count; entry++)
                    {
                        ShellProgram.Click(group.X + group.Width / 2, group.Y + group.Height / 2);
                        Thread.Sleep(2000);
                        ShellProgram.Click(group.Right + 40, group.Y + 13 + entry * 22);
                        string feature = program.WaitForAnyWindow(features.Except(opened), TimeSpan.FromSeconds(3));
                        if (feature != null)
                        {
                            opened.Add(feature);
                        }

                        ShellProgram.Click(group.X + 20, group.Y - 60);
                    }

                    Assert.Equal(features.OrderBy(name => name), opened.OrderBy(name => name));

                    Rectangle camera = ShellProgram.WindowBounds("     Camera Configuration");
                    ShellProgram.Click(camera.X + camera.Width / 2, camera.Y + camera.Height / 2);
                    Assert.True(program.WaitForWindow("Camera Configuration", TimeSpan.FromSeconds(10)));
                }
            }
            finally
            {
                File.Delete(phoneFile);
            }
        }

        [Fact]
        public void APelravikPhoneShowsItsProductModeAndChangesToTestModeComingBackAsATestPhone()
        {
            string phoneFile = Path.GetTempFileName();
            File.WriteAllLines(phoneFile, new[]
            {
                "device = Pelravik", "port = USB1&1", "product.series = RM-820", "product.name = Pelravik RM-820",
                "product.code = 0421 0661", "pelravik.productcode = 059R1Q3", "pelravik.imei = 004401234567890",
                "software.version = 3051.40000.1424.0012"
            });
            ShellProgram.InstallProductApi();
            try
            {
                using (var program = new ShellProgram(phoneFile))
                {
                    // The Pelravik product mode view imports the shell's FiRe access, download manager and
                    // file download task factory; composed, it shows the phone's mode. A phone found while
                    // the main window is still being laid out may fail to connect: it is refreshed, as the
                    // connection's tip asks.
                    const string failed = "USB Pelravik - Connecting failed";
                    if (program.WaitForAnyWindow(new[] { "Normal ({0})", failed }, TimeSpan.FromSeconds(90)) == failed)
                    {
                        ShellProgram.MoveWindow(MainWindowTitle, 0, 0);
                        Thread.Sleep(1000);
                        Rectangle connection = ShellProgram.WindowBounds(failed);
                        ShellProgram.Click(connection.Right + 4, connection.Y + 12);
                    }

                    Assert.True(program.WaitForWindow("Normal ({0})", TimeSpan.FromSeconds(60)));
                    ShellProgram.MoveWindow(MainWindowTitle, 0, 0);
                    Thread.Sleep(5000);
                    Rectangle caption = ShellProgram.WindowBounds("Current mode:");
                    int left = caption.X - 3, top = caption.Y - 3;

                    ShellProgram.Click(left + 109, top + 28);
                    Thread.Sleep(1000);
                    ShellProgram.Click(left + 100, top + 62);
                    Thread.Sleep(1000);
                    ShellProgram.Click(left + 176, top + 28);

                    // The phone restarts in test mode: once the shell has identified it on its label and
                    // test interfaces, the current mode reads as the chosen one.
                    Assert.True(program.WaitForWindow("Test ({0})", TimeSpan.FromSeconds(90)));
                    Assert.True(program.WaitForNoWindow("Normal ({0})", TimeSpan.FromSeconds(10)));
                }
            }
            finally
            {
                File.Delete(phoneFile);
            }
        }

        [Fact]
        public void AnUnhandledErrorAtStartShowsTheExceptionDialog()
        {
            // Without the Product API installed the program cannot load it.
            ShellProgram.UninstallProductApi();
            try
            {
                using (var program = new ShellProgram(null))
                {
                    Assert.True(program.WaitForWindow("Error", TimeSpan.FromSeconds(90)));
                    Assert.False(program.HasExited);
                }
            }
            finally
            {
                ShellProgram.InstallProductApi();
            }
        }

        [Fact]
        public void SecondStartWhileTheSessionIsTakenExitsAtOnce()
        {
            Assembly shell = Assembly.LoadFrom(ShellProgram.ExePath);
            Type programType = shell.GetType("Nokia.CareSuite.Applications.ProductSupportToolForStore.ProductSupportToolForStore");
            string mutexName = (string)programType.GetField("ApplicationUniqueId").GetValue(null);

            using (var taken = new ManualResetEvent(false))
            using (var release = new ManualResetEvent(false))
            {
                // The first session holds the session mutex on its own thread, as another start would.
                var firstSession = new Thread(() =>
                {
                    using (var mutex = new Mutex(false, mutexName))
                    {
                        mutex.WaitOne();
                        taken.Set();
                        release.WaitOne();
                        mutex.ReleaseMutex();
                    }
                });
                firstSession.Start();
                taken.WaitOne();

                try
                {
                    int exitCode = (int)programType.GetMethod("Main").Invoke(null, null);
                    Assert.Equal(-1, exitCode);
                }
                finally
                {
                    release.Set();
                    firstSession.Join();
                }
            }
        }
    }
}
