using System.Threading;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    internal delegate bool StartThread(WaitCallback callback, object state);

    /// <summary>
    /// This is used for multithreading management
    /// </summary>
    internal interface IThreadHelper
    {
        /// <summary>
        /// Queues a callback function, executed asynchronously by system's thread pool
        /// </summary>
        void QueueUserWorkItem(WaitCallback callback);

        /// <summary>
        /// blocks the current thread for the specified number of milliseconds
        /// </summary>
        void Sleep(int time);

        /// <summary>
        /// Blocks the current thread until the current System.Threading.WaitHandle receives a signal
        /// </summary>
        void WaitOne();

        /// <summary>
        /// Sets current System.Threading.EventWaitHandle to the signaled state
        /// </summary>
        void SetAutoResetEvent();
    }
}
