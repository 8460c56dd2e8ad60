/*
 * Supplies the About dialog with the installed service's version and the legal text. The static
 * constructor looks the version up once per process. It reads the install path from the registry
 * and then the product version of FuseService.exe in that folder. The result is served unchanged
 * from a static field. If the key, the path or the file is missing, the version stays an empty
 * string.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.ComponentModel.Composition;
using Microsoft.Win32;
using FuseUINext.Properties;

namespace FuseUINext.Dialogs
{
    [Export("AboutViewModel")]
    public class AboutDialogViewModel
    {
        private static readonly string FuseVersion = string.Empty;

        static AboutDialogViewModel()
        {
            FuseVersion = ReadFuseVersion();
        }

        public string ProductVersion
        {
            get
            {
                return FuseVersion;
            }
        }

        public string LegalInformation
        {
            get
            {
                return Resources.About_LegalInformationText;
            }
        }

        private static string ReadFuseVersion()
        {
            string resultVersion = string.Empty;
            // A missing key gives null here and the version stays empty; the key is disposed right
            // after the install path is read.
            var registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Nokia\Fuse");
            if (registryKey != null)
            {
                string installationDirectory;
                using (registryKey)
                {
                    installationDirectory = registryKey.GetValue("InstPath") as string;
                }

                if (!string.IsNullOrEmpty(installationDirectory))
                {
                    installationDirectory = Path.Combine(installationDirectory, "FuseService.exe");
                    if (File.Exists(installationDirectory))
                    {
                        var version = new Version(FileVersionInfo.GetVersionInfo(installationDirectory).ProductVersion);
                        resultVersion = string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
                    }
                }
            }

            return resultVersion;
        }
    }
}
