/*
 * Declares the scheduler contract, along with a delegate shaped like
 * ThreadPool.UnsafeQueueUserWorkItem that is used to start worker items.
 */
namespace Nokia.CareSuite.PlugIns.DeviceOperationScheduler
{
    using System.Threading;
    using System.Threading.Tasks;

    public interface IDeviceOperationScheduler
    {
        TaskScheduler DeviceTaskScheduler { get; }

        CancellationToken DefaultCancellationToken { get; }

        void CancelPendingOperations();
    }

    internal delegate bool QueqeueUserWorkItemDelegate(WaitCallback callback, object state);
}
