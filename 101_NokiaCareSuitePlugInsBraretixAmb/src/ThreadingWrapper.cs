namespace Nokia.CareSuite.PlugIns.BraretixAmbientLightSensorCalibration
{
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;

    /// <summary>
    /// Used to wrap threading related calls to enable unit testing.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class ThreadingWrapper
    {
        /// <summary>
        /// Queues the method to be called to the thread pool.
        /// </summary>
        /// <param name="callback">The callback to call.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Marking this method as static will trigger unsuppressable warning to make class static resulting in unmockable code.")]
        public void QueueAsyncJob(WaitCallback callback)
        {
            ThreadPool.QueueUserWorkItem(callback);
        }
    }
}
