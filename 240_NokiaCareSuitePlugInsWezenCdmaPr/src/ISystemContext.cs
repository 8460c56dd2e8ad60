/*
 * Puts thread-pool queuing and clipboard writes behind an interface that callers can replace.
 */
namespace Nokia.CareSuite.PlugIns.WezenCdmaProductInfo
{
    using System;

    public interface ISystemContext
    {
        bool QueueUserWorkItem(EventHandler waitCallback);

        void SetClipboardDataObject(object data, bool copy, int retryTimes, int retryDelay);
    }
}
