/*
 * Holds the current token object, which is null until CreateNewSyncRoot runs, and forwards work
 * items to the .NET thread pool.
 */
using System.Threading;

namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    internal class SystemHelper : ISystemHelper
    {
        private object syncRoot;

        public object SyncRoot
        {
            get { return syncRoot; }
        }

        /// <summary>
        /// Each call creates a fresh object, so any earlier token no longer compares equal by
        /// reference.
        /// </summary>
        public void CreateNewSyncRoot()
        {
            syncRoot = new object();
        }

        public void QueueUserWorkItem(WaitCallback waitCallback, object state)
        {
            ThreadPool.QueueUserWorkItem(waitCallback, state);
        }
    }
}
