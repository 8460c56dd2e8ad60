using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace ShortcutCreator.Tests
{
    public class ShortcutCreatorTests
    {
        private const string Node = @"SOFTWARE\Nokia\NokiaCareSuite\ShortcutsLocation";

        private static readonly string LogPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Nokia", "Nokia Care Suite", "Logs", "CreateShortcut.log");

        private static int Run(params string[] args)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ShortcutCreator.exe");
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            {
                UseShellExecute = false
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(info))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        private static string Recorded(string location, string application)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(Node + @"\" + location))
            {
                return key == null ? null : (string)key.GetValue("path" + application);
            }
        }

        [Fact]
        public void SecondRunClearsTheFirstRunsShortcutsAndRecordsTheNewOnes()
        {
            var application = "Test" + Guid.NewGuid().ToString("N");
            var first = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), application, "first")).FullName;
            var second = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), application, "second")).FullName;

            Assert.Equal(0, Run(first, "{PRODUCT}", "0", "0", application));
            var uninstall = Path.Combine(first, "Uninstall Nokia Care Suite.lnk");
            Assert.Equal(uninstall, Recorded("MenuStartUninstall", application));
            Assert.Contains("Arguments=/x{PRODUCT}", File.ReadAllLines(uninstall));
            Assert.True(File.Exists(Path.Combine(first, "Launch Nokia Care Suite.lnk")));

            Assert.Equal(0, Run(second, "{PRODUCT}", "0", "0", application));
            Assert.False(File.Exists(uninstall));
            Assert.False(File.Exists(Path.Combine(first, "Troubleshooting.lnk")));
            Assert.Equal(Path.Combine(second, "Uninstall Nokia Care Suite.lnk"), Recorded("MenuStartUninstall", application));
            Assert.True(File.Exists(Path.Combine(second, "Troubleshooting.lnk")));
            Assert.Contains(second, File.ReadAllText(LogPath));

            // The launcher's and the troubleshooting tool's start-menu shortcuts are recorded apart,
            // so a second run clears the first run's launcher shortcut too.
            Assert.False(File.Exists(Path.Combine(first, "Launch Nokia Care Suite.lnk")));
            Assert.Equal(Path.Combine(second, "Launch Nokia Care Suite.lnk"), Recorded("MenuStartAL", application));
        }

        [Fact]
        public void FewerThanFiveArgumentsOnlyLogsWhatItGot()
        {
            var application = "Test" + Guid.NewGuid().ToString("N");

            Assert.Equal(0, Run("only", application));

            var log = File.ReadAllText(LogPath);
            Assert.Contains("There where not enough arguments.", log);
            Assert.Contains(application, log);
            Assert.Null(Recorded("MenuStartAL", application));
        }
    }
}
