using System;
using System.Drawing;
using System.IO;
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
        public void StartWithAPapiPhoneShowsTheMainWindow()
        {
            string phoneFile = PapiPhoneFile();
            ShellProgram.InstallProductApi();
            try
            {
                using (var program = new ShellProgram(phoneFile))
                {
                    Assert.True(program.WaitForWindow(MainWindowTitle, TimeSpan.FromSeconds(90)));
                    Thread.Sleep(5000);
                    Assert.False(program.HasExited);
                }
            }
            finally
            {
                File.Delete(phoneFile);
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
                    // RM-920's feature support lists its tests in the group "Tests": memory card test, SIM test.
                    Assert.True(program.WaitForWindow("     Tests", TimeSpan.FromSeconds(90)));
                    Rectangle group = ShellProgram.WindowBounds("     Tests");
                    ShellProgram.Click(group.X + group.Width / 2, group.Y + group.Height / 2);
                    Thread.Sleep(2000);

                    // The group's pop-up opens beside the button; its second entry is the SIM test.
                    ShellProgram.Click(group.Right + 40, group.Y + 34);
                    Assert.True(program.WaitForWindow("Read SIM Status", TimeSpan.FromSeconds(30)));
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
