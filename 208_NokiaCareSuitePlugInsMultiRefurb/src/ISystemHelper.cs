namespace Nokia.CareSuite.PlugIns.MultiRefurbish
{
    using System.Threading;

    /// <summary>
    /// An interface for class responsible for operation like the <c>QueueWorkItem</c> of <c>ThreadPool</c>.
    /// </summary>
    internal interface ISystemHelper
    {
        /// <summary>
        /// Queues the method specified by the callback for execution
        /// </summary>
        /// <param name="waitCallback">A WaitCallback that represents the method to be executed.</param>
        /// <param name="state">An object containing information to be used by the callback method each time it executes.</param>
        void QueueWorkItem(WaitCallback waitCallback, object state);
    }
}
