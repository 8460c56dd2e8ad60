using System;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    /// <summary>
    /// A class that provides certain methods required by CareSuite plug-in. 
    /// The methods implementations access system level methods.
    /// </summary>
    public sealed class SystemContext : ISystemContext
    {
        /// <summary>
        /// Adds a method or delegate to the queue to be executed.
        /// </summary>
        /// <param name="callback">The methods to be executed.</param>
        /// <returns>
        /// True if the method is successfully queued, otherwise false.
        /// </returns>
        public bool QueueUserWorkItem(EventHandler callback)
        {
            return ThreadPool.QueueUserWorkItem((_) =>
                {
                    callback.Invoke(this, EventArgs.Empty);
                });
        }

        /// <summary>
        /// Provides access to the system-provided clipboard.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="copy"><value>true</value> if the data is to remain on the clipboard after the application exits.</param>
        /// <param name="retryTimes">Specifies how many times to retry if this operation fails.</param>
        /// <param name="retryDelay">Specifies the millisecond delay before retrying.</param>
        public void SetClipboardDataObject(object data, bool copy, int retryTimes, int retryDelay)
        {
            System.Windows.Forms.Clipboard.SetDataObject(data, copy, retryTimes, retryDelay);
        }
    }
}
