/*
 * Queues a callback for deferred execution behind a substitutable interface.
 */
using System.Threading;

namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo
{
    internal interface ISystemHelper
    {
        bool QueueUserWorkItem(WaitCallback callback);
    }
}
