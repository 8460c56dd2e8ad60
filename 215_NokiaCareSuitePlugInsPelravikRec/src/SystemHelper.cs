/*
 * Default ISystem that queues work on the thread pool, reads string values under
 * HKEY_LOCAL_MACHINE and opens files for reading.
 */
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    internal class SystemHelper : ISystem
    {
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        public string GetRegistryValue(string registryKey, string registryValue)
        {
            using (var subKey = Registry.LocalMachine.OpenSubKey(registryKey))
            {
                // Returns null if the key is missing, or if the value is absent or not a string.
                return subKey == null ? null : subKey.GetValue(registryValue) as string;
            }
        }

        public Stream GetFileStream(string path)
        {
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
