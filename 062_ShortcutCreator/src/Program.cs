/*
 * Reads five command-line arguments and first clears the shortcuts recorded for the named
 * application. It then builds start-menu shortcuts for a launcher, a troubleshooting tool and an
 * msiexec uninstaller, plus optional desktop and quick-launch copies of the launcher. Each
 * shortcut is saved through Shortcut.Save, and RegistryManager records its final path under a node
 * for its location, in a value named "path" plus the application name. Removal must run before
 * creation, because it deletes exactly the values that creation then writes again. The log is
 * closed on every exit path.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ShortcutCreator
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // With fewer than five arguments the run only logs what it received and returns;
                // the finally block still closes the log.
                if (args.Length < 5)
                {
                    Log.Instance.Write("There where not enough arguments.");
                    foreach (string value in args)
                    {
                        Log.Instance.Write(value);
                    }
                    return;
                }

                Log.Instance.Write("Create shortcut START, arguments: ");
                foreach (string value in args)
                {
                    Log.Instance.Write(value);
                }
                
                string shortcutPath = args[0];
                string productCode = args[1];
                
                // A flag is on only when its text is "1" after trimming, so " 1 " turns it on
                // while "0", "true" or anything else leaves it off.
                bool createOnDesktop = args[2].Trim() == "1"; 
                bool createInQuickLaunch = args[3].Trim() == "1";
                string applicationName = args[4];

                CreateShortcut(shortcutPath, productCode, createOnDesktop, createInQuickLaunch, applicationName);

                Log.Instance.Write("\nCreate shortcut END");
            }
            catch (Exception exc)
            {
                Log.Instance.Write("\nSomething goes terribly wrong: " + exc.Message);
                // The exception is logged and then rethrown so the caller sees the failure; the
                // finally block closes the log after this write.
                throw;
            }
            finally
            {
                Log.Instance.Close();
            }
        }

        private static void CreateShortcut(string shortcutPath, string productCode, bool createOnDesktop, bool createInQuickLaunch, string applicationName)
        {
            RemoveAllShortcuts(applicationName);

            // ProgramFilesX86 comes back empty on 32-bit Windows, so the fallback then uses the
            // plain Program Files folder.
            string programFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            if (String.IsNullOrEmpty(programFilesPath))
            {
                programFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }
            string System32Path = Environment.GetFolderPath(Environment.SpecialFolder.System);

            Log.Instance.Write(String.Format("programFilesPath: {0}, System32Path {1}", programFilesPath, System32Path));

            Shortcut nccsShortcut = new Shortcut
            {
                Description = "Shortcut to Nokia Care Suite file",
                ShortcutName = "Launch Nokia Care Suite.lnk",
                ShortcutPath = shortcutPath,
                ExecutableFilePath = Path.Combine(programFilesPath, @"Nokia\Nokia Care Suite vNext\Application Launcher\ApplicationLauncher.exe"),
                Arguments = "",
                WindowOpenStyle = Shortcut.WindowStyle.Normal,
                WorkingDirectory = Path.Combine(programFilesPath, @"Nokia\Nokia Care Suite vNext\Application Launcher")
            };
            AddShorctut(nccsShortcut, "MenuStartAL", applicationName);

            Shortcut troubleshootingShortcut = new Shortcut
            {
                Description = "Shortcut to Troubleshooting file",
                ShortcutName = "Troubleshooting.lnk",
                ShortcutPath = shortcutPath,
                ExecutableFilePath = Path.Combine(programFilesPath, @"Nokia\Troubleshooting\Troubleshooting.exe"),
                Arguments = "",
                WindowOpenStyle = Shortcut.WindowStyle.Normal,
                WorkingDirectory = Path.Combine(programFilesPath, @"Nokia\Troubleshooting")
            };
            AddShorctut(troubleshootingShortcut, "MenuStartTroubleshooting", applicationName);

            // Path.Combine returns its second argument unchanged when that argument is rooted, so
            // the target resolves to msiexec.exe in the System folder. The /x switch with the
            // product code from args[1] makes msiexec uninstall that product.
            Shortcut uninstallShortcut = new Shortcut
            {
                Description = "Shortcut to uninstall Nokia Care Suite file",
                ShortcutName = "Uninstall Nokia Care Suite.lnk",
                ShortcutPath = shortcutPath,
                IcoFilePath = Path.Combine(programFilesPath, @"Nokia\Nokia Care Suite\Application Launcher\bin\Uninstall.ico"),
                ExecutableFilePath = Path.Combine(programFilesPath, Path.Combine(System32Path, @"msiexec.exe")),
                Arguments = String.Format(@"/x{0}", productCode),
                WindowOpenStyle = Shortcut.WindowStyle.Normal,
                WorkingDirectory = programFilesPath
            };
            AddShorctut(uninstallShortcut, "MenuStartUninstall", applicationName);

            if (createOnDesktop)
            {
                Log.Instance.Write("Detected windows 7 system.");
                string decktopfilePath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDesktopDirectory);
                Log.Instance.Write("Public decktop Path: " + decktopfilePath);

                // The same launcher object is reused with only its folder changed. Save writes a
                // new file for each call, so the start-menu copy stays where it is.
                nccsShortcut.ShortcutPath = decktopfilePath;
                AddShorctut(nccsShortcut, "DesktopAL", applicationName);
            }

            if (createInQuickLaunch)
            {
                string quickLaunchPath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), @"Microsoft\Internet Explorer\Quick Launch");
                Log.Instance.Write("Quick launch path: " + quickLaunchPath);

                nccsShortcut.ShortcutPath = quickLaunchPath;
                AddShorctut(nccsShortcut, "QuickLaunchAL", applicationName);
            }
        }

        /// <summary>
        /// Saves the shortcut file and then records its final full path under the given location
        /// node, so a later run can find that file and delete it.
        /// </summary>
        private static void AddShorctut(Shortcut toAdd, string nodeName, string applicationName)
        {
            string filePath = toAdd.Save();

            RegistryManager.Instance.AddRegistryNode(nodeName);
            RegistryManager.Instance.AddRegistryKey(nodeName, "path" + applicationName, filePath);

            Log.Instance.Write(filePath + " shortcut created.");
        }

        /// <summary>
        /// RegistryManager deletes this application's values and returns only the shortcut files
        /// that no other application's value still points to. Those files are deleted here, and the
        /// existence check skips files that are already gone.
        /// </summary>
        private static void RemoveAllShortcuts(string applicationName)
        {
            Log.Instance.Write("Removing old shortcuts registry entry: BEGIN");
            List<string> shortcutToRemove = RegistryManager.Instance.RemoveOldShortcuts(applicationName);

            foreach (string shortcutPath in shortcutToRemove)
            {
                if (File.Exists(shortcutPath))
                {
                    File.Delete(shortcutPath);
                }
            }
            Log.Instance.Write("Removing old shortcuts registry entry: END");
        }

    }
}
