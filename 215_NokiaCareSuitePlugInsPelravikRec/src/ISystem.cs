using System.Threading;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    /// <summary>
    /// The system services that the recovery uses, so that tests can run them in place.
    /// </summary>
    internal interface ISystem
    {
        void QueueUserWorkItem(WaitCallback waitCallback);
    }
}
