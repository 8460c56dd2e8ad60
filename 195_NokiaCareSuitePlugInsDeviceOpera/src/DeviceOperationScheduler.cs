/*
 * Provides one shared task scheduler for device work, plus a cancellation token that callers can
 * pass to their tasks. Cancelling pending operations cancels the current token source and swaps in
 * a fresh one. Tasks started afterwards therefore get a token that is not cancelled.
 */
namespace Nokia.CareSuite.PlugIns.DeviceOperationScheduler
{
    using System;
    using System.ComponentModel.Composition;
    using System.Threading;
    using System.Threading.Tasks;

    [Export(typeof(IDeviceOperationScheduler))]
    public class DeviceOperationScheduler : IDeviceOperationScheduler
    {
        private readonly Func<CancellationTokenSource> tokenSourceCreator;
        private CancellationTokenSource tokenSource;

        [ImportingConstructor]
        public DeviceOperationScheduler()
            : this(
                () => new CancellationTokenSource(),
                new SynchronizedTaskScheduler(ThreadPool.UnsafeQueueUserWorkItem))
        {
        }

        /// <summary>
        /// Lets a caller supply the token source factory and the scheduler in place of the
        /// defaults.
        /// </summary>
        internal DeviceOperationScheduler(Func<CancellationTokenSource> tokenSourceCreator, TaskScheduler synchronizedTaskScheduler)
        {
            this.tokenSourceCreator = tokenSourceCreator;
            this.DeviceTaskScheduler = synchronizedTaskScheduler;
            // A source is created up front so the default token is available before any
            // cancellation.
            this.tokenSource = this.tokenSourceCreator();
        }

        public TaskScheduler DeviceTaskScheduler { get; private set; }

        public CancellationToken DefaultCancellationToken
        {
            get { return this.tokenSource.Token; }
        }

        public void CancelPendingOperations()
        {
            this.tokenSource.Cancel();
            // Tokens already handed out stay cancelled, and later reads of the default token
            // return the new, uncancelled one.
            this.tokenSource = this.tokenSourceCreator();
        }
    }
}
