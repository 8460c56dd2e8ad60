using System.IO;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    /// <summary>
    /// Class wrapper for System objects.
    /// </summary>
    internal sealed class SystemContext : ISystemContext
    {
        /// <summary>
        /// Queues a method for execution. The method executes when a thread pool
        /// thread becomes available.
        /// </summary>
        /// <param name="waitCallback">A WaitCallback representing the method to execute.</param>
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        /// <summary>
        /// Creates a new <see cref="FileStream"/> object.
        /// </summary>
        /// <param name="path">A relative or absolute path.</param>
        /// <param name="mode">A constant that determines how to open the file.</param>
        /// <param name="access">A constant that determines how the file can be accessed be the FileStream object.</param>
        /// <returns>A new <see cref="System.IO.FileStream"/> object for the specified file path, access, and sharing values.</returns>
        public System.IDisposable CreateFileStream(string path, FileMode mode, FileAccess access)
        {
            return new FileStream(path, mode, access);
        }
    }
}
