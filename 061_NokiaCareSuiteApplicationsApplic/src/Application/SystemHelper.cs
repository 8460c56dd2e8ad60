/*
 * The launcher's default ISystemHelper: file system, registry, process and thread pool calls made
 * directly on the framework, and the user32 calls that bring a window to the front.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Application
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using Microsoft.Win32;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Shell32.ShellLinkCreator;

    /// <summary>
    /// System helper implementation.
    /// </summary>
    public class SystemHelper : ISystemHelper
    {
        private const int SwRestore = 9;

        public T ConvertValue<T>(object sourceValue) where T : IConvertible
        {
            return (T)Convert.ChangeType(sourceValue, typeof(T), CultureInfo.InvariantCulture);
        }

        public string GetRegistryValue(string registryKey, string registryValue)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryKey))
            {
                if (key == null)
                {
                    return null;
                }

                object value = key.GetValue(registryValue);
                return value == null ? null : value.ToString();
            }
        }

        public void CreateDirectory(string directory)
        {
            Directory.CreateDirectory(directory);
        }

        public bool DirectoryExist(string directory)
        {
            return Directory.Exists(directory);
        }

        public bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }

        public StreamWriter CreateStreamWriter(string fileName, bool append, Encoding encoding)
        {
            return new StreamWriter(fileName, append, encoding);
        }

        public TextReader CreateTextReader(string fileName)
        {
            return new StreamReader(fileName, Encoding.UTF8);
        }

        public void DeleteFile(string fileName)
        {
            File.Delete(fileName);
        }

        public void DeleteDirectory(string directoryPath)
        {
            Directory.Delete(directoryPath, true);
        }

        public Stream GetFileStream(string filePath, FileMode mode, FileAccess access, FileShare share)
        {
            return new FileStream(filePath, mode, access, share);
        }

        public DirectoryInfo GetTemporaryDirectory()
        {
            return this.GetTemporaryDirectory(Path.GetRandomFileName());
        }

        public DirectoryInfo GetTemporaryDirectory(string randomDirectoryPrefix)
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), randomDirectoryPrefix));
        }

        /// <summary>
        /// Starts the file; a shortcut (.lnk) starts its target, as the shell does.
        /// </summary>
        public void StartProcess(string path)
        {
            if (string.Equals(Path.GetExtension(path), ".lnk", StringComparison.OrdinalIgnoreCase))
            {
                using (var link = new ShellLink())
                {
                    link.Load(path);
                    Process.Start(new ProcessStartInfo(link.Path, link.Arguments) { WorkingDirectory = link.WorkingDirectory });
                }

                return;
            }

            Process.Start(path);
        }

        public bool ApplicationIsRunning(string applicationName)
        {
            return !string.IsNullOrEmpty(applicationName) && Process.GetProcessesByName(applicationName).Length > 0;
        }

        public void QueueUserWorkItem(WaitCallback waitCallback, object state)
        {
            ThreadPool.QueueUserWorkItem(waitCallback, state);
        }

        public void CloseApplication()
        {
            System.Windows.Forms.Application.Exit();
        }

        public void BringToFront(IntPtr handle)
        {
            if (IsIconic(handle))
            {
                ShowWindow(handle, SwRestore);
            }

            SetForegroundWindow(handle);
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool IsIconic(IntPtr hWnd);
    }
}
