/*
 * The system services that the refurbish dialog model uses (the thread pool).
 */
using System.Threading;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    public interface ISystemContext
    {
        void QueueUserWorkItem(WaitCallback waitCallback);
    }
}
