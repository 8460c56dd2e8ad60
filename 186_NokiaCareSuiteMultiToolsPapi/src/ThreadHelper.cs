/*
 * Implements the thread helper with the thread pool, Thread.Sleep and one auto-reset event, which
 * Dispose closes. Queuing and sleeping are explicit interface members, reachable only through
 * IThreadHelper.
 */
namespace Nokia.CareSuite.MultiTools.Papi
{
    using System;
    using System.Threading;

    internal sealed class ThreadHelper : IThreadHelper, IDisposable
    {
        private AutoResetEvent autoResetEvent = new AutoResetEvent(false);

        void IThreadHelper.QueueUserWorkItem(WaitCallback callback)
        {
            ThreadPool.QueueUserWorkItem(callback);
        }

        void IThreadHelper.Sleep(int time)
        {
            Thread.Sleep(time);
        }

        public void WaitOne()
        {
            // Blocks until SetAutoResetEvent is called. A Set with no waiter stays signaled for
            // the next wait.
            this.autoResetEvent.WaitOne();
        }

        public void SetAutoResetEvent()
        {
            this.autoResetEvent.Set();
        }

        public void Dispose()
        {
            if (this.autoResetEvent != null)
            {
                // After this, WaitOne and SetAutoResetEvent throw ObjectDisposedException.
                this.autoResetEvent.Close();
            }
        }
    }
}
