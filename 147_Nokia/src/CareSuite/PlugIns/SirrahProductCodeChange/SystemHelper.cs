using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange
{
    /// <summary>
    /// Represents system helper.
    /// </summary>
    internal class SystemHelper : ISystem
    {
        /// <summary>
        /// Queues the user work item.
        /// </summary>
        /// <param name="waitCallback">The wait call back.</param>
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        /// <summary>
        /// Gets a specified registry value.
        /// </summary>
        /// <param name="registryKey">registry key</param>
        /// <param name="registryValue">registry value</param>
        /// <returns>registry value</returns>
        public string GetRegistryValue(string registryKey, string registryValue)
        {
            using (RegistryKey regkey = Registry.LocalMachine.OpenSubKey(registryKey))
            {
                return regkey != null ? regkey.GetValue(registryValue) as string : null;
            }
        }

        /// <summary>
        /// Gets a file stream.
        /// </summary>
        /// <param name="path">path</param>
        /// <returns>file stream</returns>
        public Stream GetFileStream(string path)
        {
          return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
