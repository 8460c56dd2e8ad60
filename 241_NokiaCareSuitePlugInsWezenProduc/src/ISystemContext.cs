/*
 * Wraps thread-pool queuing and clipboard writes behind an interface, so another implementation
 * can be supplied.
 */
namespace Nokia.CareSuite.PlugIns.WezenProductInfo
{
    using System;

    public interface ISystemContext
    {
        bool QueueUserWorkItem(EventHandler waitCallback);

        void SetClipboardDataObject(object data, bool copy, int retryTimes, int retryDelay);
    }
}
