using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.FornaxCommons
{
    /// <summary>
    /// Runs a watcher's polling loop on a background thread and lets the caller wait for that
    /// thread to end.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ThreadWrapper
    {
        /// <summary>
        /// The thread last started; null until the first start.
        /// </summary>
        private Thread thread;

        /// <summary>
        /// Starts the method on a new background thread.
        /// </summary>
        /// <param name="start">The method to run.</param>
        public void StartInBackgroundThread(ThreadStart start)
        {
            this.thread = new Thread(start) { IsBackground = true };
            this.thread.Start();
        }

        /// <summary>
        /// Waits until the background thread has ended; returns at once when called on that
        /// thread itself or when no thread was started.
        /// </summary>
        public void AwaitCurrentThread()
        {
            Thread current = this.thread;
            if (current != null && current != Thread.CurrentThread)
            {
                current.Join();
            }
        }
    }
}
