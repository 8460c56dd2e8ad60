/*
 * Starts the shell program as a user would (mono, from its folder, on the test's X display) and finds
 * its windows by their titles with xwininfo, and clicks as a user would (xdotool). Install/Uninstall set the registry value that the
 * installation of the Product API leaves (its folder), which the program reads at start. Each start
 * begins from the program's default preferences, as a first start after installation does.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Win32;

namespace Shell.Tests
{
    internal sealed class ShellProgram : IDisposable
    {
        private readonly Process process;

        public ShellProgram(string phoneFile)
        {
            var startInfo = new ProcessStartInfo("mono", "\"" + ExePath + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(ExePath)
            };
            startInfo.EnvironmentVariables["MONO_IOMAP"] = "all";
            string storedPreferences = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Nokia", "Nokia Care Suite", "ProductSupportToolForStore");
            if (Directory.Exists(storedPreferences))
            {
                Directory.Delete(storedPreferences, true);
            }
            startInfo.EnvironmentVariables.Remove("STANDIN_PHONE");
            if (phoneFile != null)
            {
                startInfo.EnvironmentVariables["STANDIN_PHONE"] = phoneFile;
            }
            process = Process.Start(startInfo);
        }

        public static string ExePath
        {
            get
            {
                string testDirectory = Path.GetDirectoryName(typeof(ShellProgram).Assembly.Location);
                return Path.GetFullPath(Path.Combine(testDirectory, "..", "..", "..", "..", "..",
                    "279_NokiaCareSuite", "bin", "Debug", "net48", "ProductSupportToolForStore.exe"));
            }
        }

        private const string ProgramKey = @"Software\Nokia\NokiaCareSuite\Product Support Tool For Store";

        public static void InstallProductApi()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ProgramKey))
            {
                key.SetValue("PapiPath", Path.GetDirectoryName(ExePath));
            }
        }

        public static void UninstallProductApi()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ProgramKey))
            {
                key.DeleteValue("PapiPath", false);
            }
        }

        public bool HasExited
        {
            get { return process.HasExited; }
        }

        /// <summary>Waits until a top-level window whose title contains the text is shown.</summary>
        public bool WaitForWindow(string title, TimeSpan timeout)
        {
            return WaitForAnyWindow(new[] { title }, timeout) != null;
        }

        /// <summary>Waits until a window whose title begins with one of the texts is shown; gives that text, or null.</summary>
        public string WaitForAnyWindow(IEnumerable<string> titles, TimeSpan timeout)
        {
            string title = null;
            WaitForWindows(shown => (title = titles.FirstOrDefault(text => shown.Contains("\"" + text))) != null, timeout);
            return title;
        }

        /// <summary>Waits until no window's title begins with the text any longer.</summary>
        public bool WaitForNoWindow(string title, TimeSpan timeout)
        {
            return WaitForWindows(shown => !shown.Contains("\"" + title), timeout);
        }

        /// <summary>Polls the shown windows (xwininfo's tree) once a second until the condition holds, while the program runs.</summary>
        private bool WaitForWindows(Func<string, bool> condition, TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            while (DateTime.UtcNow < end && !process.HasExited)
            {
                if (condition(WindowTitles()))
                {
                    return true;
                }
                Thread.Sleep(1000);
            }
            return false;
        }

        /// <summary>Gets the screen bounds of the window whose title is the text.</summary>
        public static Rectangle WindowBounds(string title)
        {
            Match match = Regex.Match(WindowTitles(), Regex.Escape("\"" + title + "\"") + @".*?(\d+)x(\d+)\S*\s+\+(-?\d+)\+(-?\d+)");
            return new Rectangle(int.Parse(match.Groups[3].Value), int.Parse(match.Groups[4].Value), int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value));
        }

        /// <summary>Clicks the left mouse button at the screen point (xdotool, through the X test extension).</summary>
        public static void Click(int x, int y)
        {
            RunTool("xdotool", string.Format("mousemove {0} {1} click 1", x, y));
        }

        /// <summary>Moves the top-level window whose title is the text to the screen point (xdotool).</summary>
        public static void MoveWindow(string title, int x, int y)
        {
            RunTool("xdotool", string.Format("search --name \"{0}\" windowmove {1} {2}", title, x, y));
        }

        private static string WindowTitles()
        {
            return RunTool("xwininfo", "-root -tree");
        }

        /// <summary>Runs an X tool to its end and returns what it printed.</summary>
        private static string RunTool(string fileName, string arguments)
        {
            var startInfo = new ProcessStartInfo(fileName, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process tool = Process.Start(startInfo))
            {
                string output = tool.StandardOutput.ReadToEnd();
                tool.WaitForExit();
                return output;
            }
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
            process.Dispose();
        }
    }
}
