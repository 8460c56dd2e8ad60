using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration
{
    /// <summary>
    /// Wrapper for ThreadPool class, used when mocking in unit tests.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class ThreadingWrapper
    {
        /// <summary>
        /// Queues a user work item to the thread pool.
        /// </summary>
        /// <param name="callback">Action to execute asynchronously.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Marking this method as static will trigger unsuppressable warning to make class static resulting in unmockable code.")]
        public void QueueAsyncJob(WaitCallback callback)
        {
            ThreadPool.QueueUserWorkItem(callback);
        }
    }
}
