/*
 * Launches the Fuse executable through the shell, finding it from an install path stored under the
 * local-machine registry hive.
 */
namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    using System.Diagnostics;
    using System.IO;
    using Microsoft.Win32;

    /// <summary>
    /// Implements <see cref="IFuseHelper"/>.
    /// </summary>
    public class FuseHelper : IFuseHelper
    {
        /// <summary>
        /// Starts the Fuse.
        /// </summary>
        public void Start()
        {
            // UseShellExecute hands the file to the shell to start. GetPath runs on every Start,
            // so a changed registry value is picked up on the next call.
            var process = new Process
            {
                StartInfo =
                {
                    UseShellExecute = true,
                    FileName = this.GetPath()
                }
            };

            process.Start();
        }

        private string GetPath()
        {
            // The path stays empty when the key is absent, or when InstPath is missing, is not a
            // string, or is empty.
            string path = string.Empty;

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Nokia\Fuse"))
            {
                if (key != null)
                {
                    var value = key.GetValue("InstPath") as string;
                    if (!string.IsNullOrEmpty(value))
                    {
                        path = Path.Combine(value, "fuse.exe");
                    }
                }
            }

            return path;
        }
    }
}
