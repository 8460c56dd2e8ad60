/*
 * Wraps one background thread and a three-slot counting semaphore behind the ThreadWrapperBase
 * overrides. Each Start replaces the held thread, and IsAlive reads it, so Start must run first.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.BraretixSelftest
{
    [ExcludeFromCodeCoverage]
    public class ThreadWrapper : ThreadWrapperBase, IDisposable
    {
        private Thread thread;
        /// <summary>
        /// All three slots start free, so three callers pass SemaphoreWaitOne and a fourth blocks
        /// until a SemaphoreRelease.
        /// </summary>
        private readonly Semaphore semaphore = new Semaphore(3, 3);

        public override bool IsAlive
        {   get { return thread.IsAlive; }}
        public override void Start(ThreadStart threadStart)
        {
            thread = new Thread(threadStart);
            // A background thread does not keep the process alive once foreground threads end.
            thread.IsBackground = true;
            thread.Start();
        }

        public override void Abort()
        {
            if (thread != null && thread.IsAlive)
            {
                thread.Abort();
            }
        }

        public override void SemaphoreWaitOne()
        {
            semaphore.WaitOne();
        }

        public override void SemaphoreRelease()
        {
            semaphore.Release();
        }

        #region IDispose Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing before Start, or after the thread ended, skips the abort but still
                // disposes the semaphore.
                if (thread != null && thread.IsAlive)
                {
                    thread.Abort();
                }
                semaphore.Dispose();
            }
        }

        #endregion
    }
}
