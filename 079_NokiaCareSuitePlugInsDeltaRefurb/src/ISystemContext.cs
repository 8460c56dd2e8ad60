/*
 * Puts thread-pool queuing and file-stream creation behind an interface, so code that needs them
 * does not call the system directly.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    using System;
    using System.IO;
    using System.Threading;

    public interface ISystemContext
    {
        void QueueUserWorkItem(WaitCallback waitCallback);

        IDisposable CreateFileStream(string path, FileMode mode, FileAccess access);
    }
}
