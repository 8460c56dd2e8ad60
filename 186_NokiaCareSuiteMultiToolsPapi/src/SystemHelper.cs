/*
 * Implements system access with the real local-machine registry, file system, thread pool and
 * Thread.Sleep. Each instance holds one auto-reset and one manual-reset event, which the Set and
 * WaitOne pairs share across threads. Both events start unsignaled, so a wait blocks until the
 * matching Set.
 */
namespace Nokia.CareSuite.MultiTools.Papi
{
    using System;
    using System.IO;
    using System.Threading;
    using Microsoft.Win32;

    internal sealed class SystemHelper : ISystemHelper
    {
        private readonly AutoResetEvent autoResetEvent = new AutoResetEvent(false);
        private readonly ManualResetEvent manualResetEvent = new ManualResetEvent(false);

        public string ReadRegistryKey(string registryPath, string key)
        {
            // Opens the key read-only under HKEY_LOCAL_MACHINE. The using block closes the key
            // even when reading the value throws.
            using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(registryPath, false))
            {
                if (registryKey == null)
                {
                    // A missing key path throws. A missing value returns null, and a non-string
                    // value makes the cast throw InvalidCastException.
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
            // Opens an existing file for reading and lets other readers share it. A missing file
            // throws FileNotFoundException, and the caller must dispose the stream.
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        public void QueueWorkItem(WaitCallback callback, object state)
        {
            ThreadPool.QueueUserWorkItem(callback, state);
        }

        public void Sleep(int time)
        {
            Thread.Sleep(time);
        }

        public void SetAutoResetEvent()
        {
            this.autoResetEvent.Set();
        }

        public void WaitOneAutoResetEvent()
        {
            // Each Set releases one wait. A Set made before any wait stays signaled, so the next
            // wait returns at once.
            this.autoResetEvent.WaitOne();
        }

        public void SetManualResetEvent()
        {
            this.manualResetEvent.Set();
        }

        /// <summary>Waits for the event and resets it, so that a later wait waits again.</summary>
        public void WaitOneManualResetEvent()
        {
            this.manualResetEvent.WaitOne();
            this.manualResetEvent.Reset();
        }
    }
}
