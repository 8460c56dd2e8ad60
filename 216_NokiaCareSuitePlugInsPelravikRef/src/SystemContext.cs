/*
 * Passes each ISystemContext call straight through. Work items go to the .NET thread pool, and
 * each stream request opens a new FileStream with the given path, mode and access.
 */
using System.IO;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    internal sealed class SystemContext : ISystemContext
    {
        #region ISystemContext implementation

        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }

        public System.IDisposable CreateFileStream(string path, FileMode mode, FileAccess access)
        {
            return new FileStream(path, mode, access);
        }

        #endregion
    }
}
