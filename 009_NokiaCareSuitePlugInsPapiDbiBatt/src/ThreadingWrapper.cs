/*
 * Wraps ThreadPool.QueueUserWorkItem in an instance method, so the model queues its battery
 * reads and counter resets through an object. It holds no state, so every call site can create a new instance.
 */
using System.Threading;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.PlugIns.PapiDbiBatteryInfo
{
    /// <summary>
    /// Wrapper class for threading so unmockable code is not longer required.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class ThreadingWrapper
    {
        /// <summary>
        /// Queues the asynchronous job.
        /// </summary>
        /// <param name="callback">The callback.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Marking this method as static will trigger unsuppressable warning to make class static resulting in unmockable code.")]
        public void QueueAsyncJob(WaitCallback callback)
        {
            // No state object is passed, so the callback receives null.
            ThreadPool.QueueUserWorkItem(callback);
        }
    }
}
