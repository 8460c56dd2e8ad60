/*
 * Wraps thread pool, sleep and auto-reset event calls behind `IThreadHelper`, and adds a poll that
 * waits for a product to connect. `Dispose` closes the event handle.
 */
using System;
using System.Threading;
using Nokia.CareSuite.Connectivity;

namespace Nokia.CareSuite.MultiTools.Sirrah
{
    internal sealed class ThreadHelper : IThreadHelper, IDisposable
    {
        /// <summary>
        /// Starts unsignaled; each `Set` releases exactly one waiting `WaitOne` caller and then
        /// resets.
        /// </summary>
        private readonly AutoResetEvent autoResetEvent = new AutoResetEvent(false);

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
            autoResetEvent.WaitOne();
        }

        public void SetAutoResetEvent()
        {
            autoResetEvent.Set();
        }

        public bool WaitForConnectionIsPresent(IConnection connection, int timmeout)
        {
            // Masking with `Int32.MaxValue` keeps the tick counts non-negative.
            var startTickCount = Environment.TickCount & Int32.MaxValue;
            var nowTickCount = Environment.TickCount & Int32.MaxValue;

            // Polls every 50 ms until the product connects or `timmeout` milliseconds pass; a 1000
            // ms timeout allows about 20 polls.
            while (!connection.ProductConnected && Math.Abs(nowTickCount - startTickCount) < timmeout)
            {
                ((IThreadHelper) this).Sleep(50);
                nowTickCount = Environment.TickCount & Int32.MaxValue;
            }

            // Reads the state once more, so a product that connects during the last sleep still
            // yields true.
            return connection.ProductConnected;
        }

        public UsbComDeviceProvider CreateUsbComDeviceProvider(string connection)
        {
            return new UsbComDeviceProvider(connection);
        }

        public void Dispose()
        {
            if (autoResetEvent != null)
            {
                autoResetEvent.Close();
            }
        }
    }
}
