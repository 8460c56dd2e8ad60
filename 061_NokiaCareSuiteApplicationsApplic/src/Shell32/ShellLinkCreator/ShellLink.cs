/*
 * Stands in for the Windows shell's link object (IShellLink/IPersistFile in shell32, a Windows COM
 * component that does not exist here). A shortcut is read as the "Name=value" record that the
 * Windows Script Host stand-in (stubs/Interop.IWshRuntimeLibrary) writes for a .lnk file; Save
 * writes the same record to a stream. Only the members that the launcher calls are here.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Shell32.ShellLinkCreator
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    public sealed class ShellLink : IDisposable
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gets the target path of the shortcut.
        /// </summary>
        public string Path
        {
            get
            {
                string path;
                return this.values.TryGetValue("TargetPath", out path) ? path : string.Empty;
            }
        }

        /// <summary>
        /// Gets the command-line arguments of the shortcut.
        /// </summary>
        public string Arguments
        {
            get
            {
                string arguments;
                return this.values.TryGetValue("Arguments", out arguments) ? arguments : string.Empty;
            }
        }

        /// <summary>
        /// Gets the working directory of the shortcut.
        /// </summary>
        public string WorkingDirectory
        {
            get
            {
                string workingDirectory;
                return this.values.TryGetValue("WorkingDirectory", out workingDirectory) ? workingDirectory : string.Empty;
            }
        }

        public void Load(string linkFile)
        {
            this.values.Clear();
            foreach (string line in File.ReadAllLines(linkFile))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                {
                    this.values[line.Substring(0, separator)] = line.Substring(separator + 1);
                }
            }
        }

        public void Save(Stream stream)
        {
            var builder = new StringBuilder("[InternetShortcut]\r\n");
            foreach (KeyValuePair<string, string> value in this.values)
            {
                builder.Append(value.Key).Append('=').Append(value.Value).Append("\r\n");
            }

            byte[] bytes = Encoding.UTF8.GetBytes(builder.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
        }
    }
}
