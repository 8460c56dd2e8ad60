using System;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    /// <summary>
    /// Wrapper for System objects.
    /// </summary>
    public interface ISystemContext
    {
        /// <summary>
        /// Queues a method for execution. The method executes when a thread pool
        /// thread becomes available.
        /// </summary>
        /// <param name="waitCallback">A WaitCallback representing the method to execute.</param>
        void QueueUserWorkItem(WaitCallback waitCallback);

        /// <summary>
        /// Creates a new System.IO.FileStream object.
        /// </summary>
        /// <param name="path">A relative or absolute path.</param>
        /// <param name="mode">A constant that determines how to open the file.</param>
        /// <param name="access">A constant that determines how the file can be accessed be the FileStream object.</param>
        /// <returns>A new System.IO.FileStream object for the specified file path, access, and sharing values.</returns>
        IDisposable CreateFileStream(string path, System.IO.FileMode mode, System.IO.FileAccess access);
    }
}
