using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    /// <summary>
    /// Interface for system wide functions.
    /// </summary>
    public interface ISystemContext
    {
        /// <summary>
        /// Clipboards the set data object.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="copy">if set to <c>true</c> [copy].</param>
        /// <param name="retryTimes">The retry times.</param>
        /// <param name="retryDelay">The retry delay.</param>
        void SetClipboardDataObject(object data, bool copy, int retryTimes, int retryDelay);

        /// <summary>
        /// Queues the user work item.
        /// </summary>
        /// <param name="waitCallback">The wait callback.</param>
        /// <returns>true if the method succeeds, it returns true; otherwise, it returns false.</returns>
        bool QueueUserWorkItem(EventHandler waitCallback);
    }
}
