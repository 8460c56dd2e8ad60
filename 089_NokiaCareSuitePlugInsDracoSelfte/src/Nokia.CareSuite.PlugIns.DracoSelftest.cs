using System.Linq;
namespace Nokia.CareSuite.PlugIns.DracoSelftest
{
    /// <summary>
    ///  A Threading Wrapper class that provides the QueueAsyncJob method signature from .NET 4.0 for 3.5 projects
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public sealed class ThreadingWrapper
    {
        /// <summary>
        /// Calls the ThreadPool.QueueUserWorkItem method
        /// Wrapper to .NET 4.0's Task.Factory.StartNew by Enqueuing threadpool thread
        /// </summary>
        /// <param name="callback">The System.Threading.WaitCallback representing
        ///        the method to execute.</param>
        /// <param name="state">An object containing data to be used by the method.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "Marking this method as static will trigger unsuppressable warning to make class static resulting in unmockable code.")]
        public void QueueAsyncJob(System.Threading.WaitCallback callback, object state)
        {
            // Returns at once; the callback runs later on a pool thread, so anything it touches in
            // the UI must be marshalled back to the UI thread.
            System.Threading.ThreadPool.QueueUserWorkItem(callback, state);
        }
    }
}
