/*
 * Default ISystemContext that queues work on the .NET thread pool and writes to the Windows Forms
 * clipboard.
 */
namespace Nokia.CareSuite.PlugIns.WezenCdmaProductInfo
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    public sealed class SystemContext : ISystemContext
    {
        public bool QueueUserWorkItem(EventHandler callback)
        {
            // The callback runs on a pool thread, with this context as sender; the return value
            // says only whether queuing succeeded.
            return ThreadPool.QueueUserWorkItem(_ => callback(this, EventArgs.Empty));
        }

        public void SetClipboardDataObject(object data, bool copy, int retryTimes, int retryDelay)
        {
            Clipboard.SetDataObject(data, copy, retryTimes, retryDelay);
        }
    }
}
