/*
 * Puts the thread pool and the Windows Forms clipboard behind ISystemContext.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.WezenProductInfo
{
    public sealed class SystemContext : ISystemContext
    {
        public bool QueueUserWorkItem(EventHandler callback)
        {
            // The callback gets this context as sender and empty args; the result says whether
            // queuing succeeded.
            return ThreadPool.QueueUserWorkItem(delegate { callback(this, EventArgs.Empty); });
        }

        public void SetClipboardDataObject(object data, bool copy, int retryTimes, int retryDelay)
        {
            Clipboard.SetDataObject(data, copy, retryTimes, retryDelay);
        }
    }
}
