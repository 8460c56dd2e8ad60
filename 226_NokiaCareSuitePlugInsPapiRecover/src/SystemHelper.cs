/*
 * Default ISystem, passing straight through to the .NET thread pool, the local machine registry
 * hive and FileStream; RecoveryDialogPresenter's public constructor creates one.
 */
using System.Threading;
using System.IO;
using Microsoft.Win32;

namespace Nokia.CareSuite.PlugIns.PapiRecovery
{
    internal class SystemHelper : ISystem
    {
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        public string GetRegistryValue(string registryKey, string registryValue)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(registryKey))
            {
                // Null when the key is missing or the value is not a string.
                return key == null ? null : (key.GetValue(registryValue)) as string;
            }
        }

        public Stream GetFileStream(string path)
        {
            // Opens an existing file read-only and lets others read it too; the caller owns and
            // disposes the stream.
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
