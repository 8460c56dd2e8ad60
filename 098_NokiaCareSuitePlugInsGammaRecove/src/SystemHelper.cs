using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace Nokia.CareSuite.PlugIns.GammaRecovery
{
    class SystemHelper : ISystem
    {
        /// <summary>
        /// Queues the user work item.
        /// </summary>
        /// <param name="waitCallback">The wait callback.</param>
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        /// <summary>
        /// Returns the Registry Value.
        /// </summary>
        /// <param name="registryKey">The path to the registry item</param>
        /// <param name="registryValue">The name of the value we want to read</param>
        public string GetRegistryValue(string registryKey, string registryValue)
        {
            // Reads from HKEY_LOCAL_MACHINE; if the key does not exist OpenSubKey returns null and
            // so does this method.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryKey))
            {
                // A value that is missing or not a string returns null.
                return key == null ? null : key.GetValue(registryValue) as string;
            }
        }

        public Stream GetFileStream(string path)
        {
            // Read-only, and other readers may open the file at the same time; writers are refused
            // while it is open.
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
