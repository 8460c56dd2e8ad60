namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;

    /// <summary>
    /// Threading functionalities wrapped so it can be mocked.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class ThreadingWrapper
    {
        /// <summary>
        /// Copy of the System.Threading.ThreadPool.QueueUserWorkItem(System.Threading.WaitCallback).
        /// </summary>
        /// <param name="callback">Job to be run when thread becomes available.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Marking this method as static will trigger unsuppressable warning to make class static resulting in unmockable code.")]
        public void QueueAsyncJob(WaitCallback callback)
        { 
            ThreadPool.QueueUserWorkItem(callback);
        }
    }
}
