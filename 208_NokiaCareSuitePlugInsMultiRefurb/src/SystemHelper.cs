namespace Nokia.CareSuite.PlugIns.MultiRefurbish
{
    using System.Threading;

    /// <summary>
    /// A class responsible for operation like the <c>QueueWorkItem</c> of <c>ThreadPool</c>. 
    /// We use this class for operations to simplify the testing of logic that is directly dependent on the system.
    /// </summary>
    internal sealed class SystemHelper : ISystemHelper
    {
        /// <summary>
        /// Queues the method specified by the callback for execution
        /// </summary>
        /// <param name="waitCallback">A WaitCallback that represents the method to be executed.</param>
        /// <param name="state">An object containing information to be used by the callback method each time it executes.</param>
        public void QueueWorkItem(WaitCallback waitCallback, object state)
        {
            ThreadPool.QueueUserWorkItem(waitCallback, state);
        }
    }
}
