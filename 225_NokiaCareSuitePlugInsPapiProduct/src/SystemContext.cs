/*
 * Production ISystemContext that blocks the current thread with Thread.Sleep;
 * PapiProductModeState's internal constructor can take another implementation instead.
 */
using System.Threading;

namespace Nokia.CareSuite.PlugIns.PapiProductModeSelection
{
    internal class SystemContext : ISystemContext
    {
        #region ISystemContext members

        public void Sleep(int millisecondsTimeout)
        {
            Thread.Sleep(millisecondsTimeout);
        }

        #endregion ISystemContext members
    }
}
