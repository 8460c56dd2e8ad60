namespace Nokia.CareSuite.PlugIns.GammaRefurbish
{
    using System.Threading;

    /// <summary>
    /// Wraps the thread pool so that it can be substituted.
    /// </summary>
    public interface ISystemContext
    {
        void QueueUserWorkItem(WaitCallback waitCallback);
    }
}
