using System.IO;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.GammaRecovery
{
    /// <summary>
    /// Provides necessary .NET framework mechanisms abstraction for the purpose of testing dependent classes.
    /// </summary>
    /// <seealso cref="System.Threading.ThreadPool.QueueUserWorkItem(WaitCallback)"/>
    internal interface ISystem
    {
        /// <summary>
        /// Queues a user work item to the thread pool.
        /// </summary>
        /// <param name="waitCallback">
        /// wait callback.
        /// </param>
        void QueueUserWorkItem(WaitCallback waitCallback);
        
        /// <summary>
        /// Gets a registry value.
        /// </summary>
        /// <param name="registryKey">
        /// Absolute registry key path.
        /// </param>
        /// <param name="registryValue">
        /// The name of a registry value.
        /// </param>
        /// <returns>
        /// An object containing the value of the registry value.
        /// </returns>
        string GetRegistryValue(string registryKey, string registryValue);

        /// <summary>
        /// Gets a new stream associated with a specified path.
        /// </summary>
        /// <param name="path">
        /// The path of the file the created stream is supposed to be associated with.
        /// </param>
        /// <returns>
        /// New stream associated with a specified file path.
        /// </returns>
        Stream GetFileStream(string path);
    }
}
