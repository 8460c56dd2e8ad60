using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset
{
    internal sealed class SystemHelper : ISystemHelper
    {
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        public string GetRegistryValue(string registryKey, string registryValue)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(registryKey))
            {
                return key == null ? null : key.GetValue(registryValue) as string;
            }
        }

        public Stream GetFileStream(string path)
        {
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
