/*
 * Runs the refurbish work on the thread pool.
 */
using System.Threading;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    internal sealed class SystemContext : ISystemContext
    {
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }
    }
}
