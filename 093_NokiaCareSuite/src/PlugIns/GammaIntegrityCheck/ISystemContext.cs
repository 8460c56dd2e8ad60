using System;
using System.IO;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck
{
    /// <summary>
    /// Class for IO handling
    /// </summary>
    public interface ISystemContext
    {
        /// <summary>
        /// Queues the user work item.
        /// </summary>
        /// <param name="waitCallback">The wait call back.</param>
        void QueueUserWorkItem(WaitCallback waitCallback);

        /// <summary>
        /// Creates the file stream.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="access">The access.</param>
        /// <returns></returns>
        IDisposable CreateFileStream(string path, FileMode mode, FileAccess access);
    }
}
