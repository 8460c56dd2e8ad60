/*
 * Forwards sleep requests to Thread.Sleep behind ISystemContext, so code that waits between steps
 * can be given another implementation.
 */
using System.Threading;

namespace Nokia.CareSuite.PlugIns.PelravikProductMode
{
    /// <summary>
    /// Implementing internal interface for delegating call to an API in a test friendly way.
    /// </summary>
    public class SystemContext : ISystemContext
    {
        /// <summary>
        /// Suspends the current thread for a specified time.
        /// </summary>
        /// <param name="millisecondsTimeout">The number of milliseconds for which the thread is blocked.</param>
        public void Sleep(int millisecondsTimeout)
        {
            // Zero gives up the rest of the time slice; negative values other than -1 throw.
            Thread.Sleep(millisecondsTimeout);
        }
    }
}
