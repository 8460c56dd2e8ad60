/*
 * Declares thread-pool queuing, sleeping, and a matching set and wait pair on an event.
 */
namespace Nokia.CareSuite.MultiTools.Papi
{
    using System.Threading;

    internal interface IThreadHelper
    {
        void QueueUserWorkItem(WaitCallback callback);

        void Sleep(int time);

        void WaitOne();

        void SetAutoResetEvent();
    }
}
