using System;
using System.Threading;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    internal sealed class ThreadHelper : IThreadHelper, IDisposable
    {
        private readonly AutoResetEvent autoResetEvent = new AutoResetEvent(false);

        #region IThreadHelper Members

        void IThreadHelper.QueueUserWorkItem(WaitCallback callback)
        {
            ThreadPool.QueueUserWorkItem(callback);
        }

        void IThreadHelper.Sleep(int time)
        {
            Thread.Sleep(time);
        }

        #endregion

        public void WaitOne()
        {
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
                this.autoResetEvent.Close();
            }
        }
    }
}
