namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange
{
    using System.IO;
    using System.Threading;
    using Microsoft.Win32;

    /// <summary>
    /// Portable wrapper for System class.
    /// </summary>
    internal class SystemHelper : ISystem
    {
        /// <summary>
        /// Queues a method for execution.
        /// </summary>
        /// <param name="waitCallback">A WaitCallback object that represents the method to be executed.</param>
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        /// <summary>
        /// Gets the registry value from the given key.
        /// </summary>
        /// <param name="registryKey">Key from where the value is read.</param>
        /// <param name="registryValue">Value to be read.</param>
        /// <returns>Value end from Registry.</returns>
        public string GetRegistryValue(string registryKey, string registryValue)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryKey))
            {
                return key == null ? null : key.GetValue(registryValue) as string;
            }
        }

        /// <summary>
        /// Gets the file stream from the given path.
        /// </summary>
        /// <param name="path">Path to the file to open.</param>
        /// <returns>A stream from the specified path.</returns>
        public Stream GetFileStream(string path)
        {
            return new FileStream(path, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
        }
    }
}
