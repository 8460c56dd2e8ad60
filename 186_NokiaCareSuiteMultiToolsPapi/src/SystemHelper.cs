namespace Nokia.CareSuite.MultiTools.Papi
{
    using System;
    using System.IO;
    using Microsoft.Win32;

    internal sealed class SystemHelper : ISystemHelper
    {
        public string ReadRegistryKey(string registryPath, string key)
        {
            using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(registryPath, false))
            {
                if (registryKey == null)
                {
                    throw new Exception("Cannot find registry value with path to ProductAPI.");
                }

                return (string)registryKey.GetValue(key);
            }
        }

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public Stream GetStream(string path)
        {
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
