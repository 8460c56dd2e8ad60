namespace Nokia.CareSuite.PlugIns.SirrahRecovery
{
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Threading;

    using Microsoft.Win32;

    /// <summary>
    /// Class SystemHelper.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1101:PrefixLocalCallsWithThis", Justification = "It makes the code unreadable")]
    internal class SystemHelper : ISystem
    {
        /// <summary>
        /// Queue user work item.
        /// </summary>
        /// <param name="waitCallback">Wait callback.</param>
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            // The callback runs on a pool thread, so anything it touches in the UI must be
            // marshalled back.
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        /// <summary>
        /// Gets the registry value.
        /// </summary>
        /// <param name="registryKey">The registry key.</param>
        /// <param name="registryValue">The registry value.</param>
        /// <returns>System.String.</returns>
        public string GetRegistryValue(string registryKey, string registryValue)
        {
            // OpenSubKey returns null when the key is missing, which gives null here too; a value
            // that is not a string gives null.
            using (RegistryKey localMachineKey = Registry.LocalMachine.OpenSubKey(registryKey))
            {
                return localMachineKey == null ? null : localMachineKey.GetValue(registryValue) as string;
            }
        }

        /// <summary>
        /// Gets the file stream.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>Stream.</returns>
        public Stream GetFileStream(string path)
        {
            // Read sharing lets other readers open the same file while this stream is open, but
            // blocks writers.
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
