namespace Nokia.CareSuite.PlugIns.GammaRefurbish
{
    using System.Threading;

    /// <summary>
    /// Default system context backed by the thread pool.
    /// </summary>
    internal sealed class SystemContext : ISystemContext
    {
        public void QueueUserWorkItem(WaitCallback waitCallback)
        {
            ThreadPool.QueueUserWorkItem(waitCallback);
        }
    }
}
