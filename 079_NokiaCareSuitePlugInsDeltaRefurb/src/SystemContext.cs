/*
 * Default ISystemContext implementation: it hands work items straight to the .NET thread pool and
 * opens a FileStream with the given path, mode and access.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    using System;
    using System.IO;
    using System.Threading;

    internal sealed class SystemContext : ISystemContext
    {
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        public IDisposable CreateFileStream(string path, FileMode mode, FileAccess access)
        {
            // Returns a newly opened stream, which the caller owns and must dispose.
            return new FileStream(path, mode, access);
        }
    }
}
