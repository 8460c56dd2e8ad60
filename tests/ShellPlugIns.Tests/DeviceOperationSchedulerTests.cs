using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Xunit;

namespace ShellPlugIns.Tests
{
    public class DeviceOperationSchedulerTests
    {
        private static Task Schedule(IDeviceOperationScheduler scheduler, System.Action operation)
        {
            // As the plug-ins queue their device work (the crash files workflow, for one).
            return Task.Factory.StartNew(operation, scheduler.DefaultCancellationToken, TaskCreationOptions.LongRunning, scheduler.DeviceTaskScheduler);
        }

        [Fact]
        public void TwoOperationsRunOneAfterTheOther()
        {
            IDeviceOperationScheduler scheduler = new DeviceOperationScheduler();
            var log = new ConcurrentQueue<string>();
            var firstStarted = new ManualResetEventSlim();
            var releaseFirst = new ManualResetEventSlim();

            Task first = Schedule(scheduler, () =>
            {
                log.Enqueue("first started");
                firstStarted.Set();
                releaseFirst.Wait(5000);
                log.Enqueue("first ended");
            });
            Assert.True(firstStarted.Wait(5000));
            Task second = Schedule(scheduler, () => log.Enqueue("second started"));

            Assert.False(second.Wait(300));
            releaseFirst.Set();

            Assert.True(Task.WaitAll(new[] { first, second }, 5000));
            Assert.Equal(new[] { "first started", "first ended", "second started" }, log.ToArray());
        }

        [Fact]
        public void CancelPendingOperationsDropsQueuedOperationButNotLaterOnes()
        {
            IDeviceOperationScheduler scheduler = new DeviceOperationScheduler();
            var releaseFirst = new ManualResetEventSlim();
            bool queuedRan = false;

            Task first = Schedule(scheduler, () => releaseFirst.Wait(5000));
            Task queued = Schedule(scheduler, () => queuedRan = true);
            scheduler.CancelPendingOperations();
            Task later = Schedule(scheduler, () => { });
            releaseFirst.Set();

            Assert.True(later.Wait(5000));
            Assert.True(queued.IsCanceled);
            Assert.False(queuedRan);
        }
    }
}
