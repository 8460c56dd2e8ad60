using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck
{
    /// <summary>
    /// Default ISystemContext that goes straight to the thread pool and the file system, keeping
    /// both behind an interface that can be replaced.
    /// </summary>
    internal sealed class SystemContext : ISystemContext
    {
        #region Implementation of ISystemContext
        /// <summary>
        /// Queues the user work item.
        /// </summary>
        /// <param name="waitCallback">The wait call back.</param>
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        /// <summary>
        /// Creates the file stream.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="access">The access.</param>
        /// <returns></returns>
        public IDisposable CreateFileStream(string path, FileMode mode, FileAccess access)
        {
            // The caller owns the returned stream and must dispose it to release the file handle.
            return new FileStream(path, mode, access);
        }
        #endregion
    }
}
