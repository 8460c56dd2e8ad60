namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using Microsoft.Win32;

    /// <summary>
    /// The application's default <see cref="ISystemHelper"/>: calls made directly on the framework and user32.
    /// </summary>
    public class SystemHelper : ISystemHelper
    {
        private const int SwRestore = 9;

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

        public bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }

        public void StartProcess(string filePath)
        {
            Process.Start(filePath);
        }

        public void OpenExplorer(string path)
        {
            Process.Start("explorer.exe", "/select,\"" + path + "\"");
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
