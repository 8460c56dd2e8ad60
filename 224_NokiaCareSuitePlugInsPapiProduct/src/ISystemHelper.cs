/*
 * Wraps the replaceable token object and thread-pool queueing behind an interface that the
 * presenter receives.
 */
using System.Threading;

namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    internal interface ISystemHelper
    {
        object SyncRoot { get; }
        
        void CreateNewSyncRoot();

        void QueueUserWorkItem(WaitCallback waitCallback, object state);

    }
}
