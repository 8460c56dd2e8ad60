using System.Threading;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    internal delegate bool StartThread(WaitCallback callback, object state);

    /// <summary>
    /// Helps testability on threading.
    /// </summary>
    internal interface IThreadHelper
    {
        /// <summary>
        /// Wrapper for QueueUserWorkItem();
        /// </summary>
        /// <param name="callback">The callback.</param>
        void QueueUserWorkItem(WaitCallback callback);

        /// <summary>
        /// Wrapper for Sleep();
        /// </summary>
        /// <param name="time">The wait time in milliseconds.</param>
        void Sleep(int time);
        void WaitOne();
        void SetAutoResetEvent();
    }
}
