/*
 * Abstracts queuing thread-pool work and opening a file stream, which is returned as an
 * IDisposable.
 */
using System;
using System.IO;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    public interface ISystemContext
    {
        void QueueUserWorkItem(WaitCallback waitCallback);
        IDisposable CreateFileStream(string path, FileMode mode, FileAccess access);
    }
}
