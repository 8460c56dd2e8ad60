using System.IO;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange
{
    /// <summary>
    /// Interface for System.
    /// </summary>
    internal interface ISystem
    {
        /// <summary>
        /// Queues a call to ThreadPool.QueueUserWorkItem().
        /// </summary>
        /// <param name="waitCallback">Delegate which returns void and has a single parameter in the type of object.</param>
        void QueueUserWorkItem(WaitCallback waitCallback);

        /// <summary>
        /// Returns the value of the given registry value under the specified from registry path.
        /// </summary>
        /// <param name="registryKey">The registry key name.</param>
        /// <param name="registryValue">The registry value name.</param>
        /// <returns>The value found in registry in string format, null if not found.</returns>
        string GetRegistryValue(string registryKey, string registryValue);

        /// <summary>
        /// Gets the stream of the file specified in given path.
        /// </summary>
        /// <param name="path">The qualified path of the file.</param>
        /// <returns>The stream of the file.</returns>
        Stream GetFileStream(string path);
    }
}
