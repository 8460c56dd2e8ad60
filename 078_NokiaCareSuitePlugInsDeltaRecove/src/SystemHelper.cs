namespace Nokia.CareSuite.PlugIns.DeltaRecovery
{
    using System.IO;
    using System.Threading;
    using Microsoft.Win32;

    /// <summary> Helper class for ISystem. </summary>
    internal class SystemHelper : ISystem
    {
        /// <summary>
        /// Queues the user work item.
        /// </summary>
        /// <param name="waitCallback">The wait callback.</param>
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            // The callback receives null as its state, because no state object is passed.
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        /// <summary>
        /// Gets the registry value.
        /// </summary>
        /// <param name="registryKey">The registry key.</param>
        /// <param name="registryValue">The registry value.</param>
        /// <returns>Registry value</returns>
        public string GetRegistryValue(string registryKey, string registryValue)
        {
            // Reads only under HKEY_LOCAL_MACHINE; the key is opened read-only and closed on
            // return.
            using (var localKey = Registry.LocalMachine.OpenSubKey(registryKey))
            {
                // Returns null when the key is missing, when the value is missing, or when the
                // value is not a string.
                return localKey != null ? localKey.GetValue(registryValue) as string : null;
            }
        }

        /// <summary>
        /// Gets the file stream.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The File Stream.</returns>
        public Stream GetFileStream(string path)
        {
            // Read-only access that still lets other readers open the file, but fails while
            // another handle holds write access; the caller owns and must dispose the stream.
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
