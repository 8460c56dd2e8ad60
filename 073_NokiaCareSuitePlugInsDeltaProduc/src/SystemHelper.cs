/*
 * Wraps thread pool, registry and file access behind ISystem so callers can substitute them.
 */
namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange
{
    using System.IO;
    using System.Threading;

    using Microsoft.Win32;

    /// <summary>
    /// No static dependency on System methods and interfaces, to make dependent code testable
    /// </summary>
    internal class SystemHelper : ISystem
    {
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        public string GetRegistryValue(string registryKey, string registryValue)
        {
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(registryKey))
            {
                // Reads under HKEY_LOCAL_MACHINE; returns null when the key is absent or the value
                // is missing or not a string.
                return rk != null ? rk.GetValue(registryValue) as string : null;
            }
        }

        public Stream GetFileStream(string path)
        {
            // Opens an existing file read-only while letting others read it; the caller owns and
            // must dispose the stream.
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
