using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.QuattroGyroscopeCalibration
{
    /// <summary>
    /// Used to wrap ThreadPool functionality to make it testable
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class ThreadingWrapper
    {
        /// <summary>
        /// Queues the specified asynchronous job using ThreadPool functionality
        /// </summary>
        /// <param name="callback">The callback.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Marking this method as static will trigger unsuppressable warning to make class static resulting in unmockable code.")]
        public void QueueAsyncJob(WaitCallback callback)
        {
            // The callback runs later on a pool thread with a null state argument, so any view
            // update it makes must be marshalled to the UI thread. The returned queued flag is
            // ignored.
            ThreadPool.QueueUserWorkItem(callback);
        }
    }
}
