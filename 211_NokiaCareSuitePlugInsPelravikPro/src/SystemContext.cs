/*
 * Implements ISystemContext by handing callbacks to the thread pool and clipboard writes to
 * Windows Forms.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.PelravikProductInfo
{
    public sealed class SystemContext : ISystemContext
    {
        public bool QueueUserWorkItem(EventHandler callback)
        {
            // The callback runs later on a pool thread, with this context as sender.
            return ThreadPool.QueueUserWorkItem(o => callback.Invoke(this, EventArgs.Empty));
        }

        public void SetClipboardDataObject(object data, bool copy, int retryTimes, int retryDelay)
        {
            Clipboard.SetDataObject(data, copy, retryTimes, retryDelay);
        }
    }
}
