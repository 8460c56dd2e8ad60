using System.Threading;

namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo
{
    /// <summary>
    /// Runs the model's work on the thread pool.
    /// </summary>
    internal sealed class PelravikSystemHelper : ISystemHelper
    {
        public bool QueueUserWorkItem(WaitCallback callback)
        {
            return ThreadPool.QueueUserWorkItem(callback);
        }
    }
}
