/*
 * Reads basic, extended and life-timer information from a device asynchronously. Each Read...Async
 * call is answered by the matching ...Completed event, carrying the items in ProductInfoEventArgs.
 */
namespace Nokia.CareSuite.PlugIns.WezenProductInfo
{
    using System;
    using Nokia.CareSuite.ProductAdaptation;

    internal interface IWezenProductInfoReader
    {
        event EventHandler<ProductInfoEventArgs> ReadBasicInfoCompleted;

        event EventHandler<ProductInfoEventArgs> ReadExtendedInfoCompleted;
        
        event EventHandler<ProductInfoEventArgs> ReadLifeTimerInfoCompleted;

        void ReadBasicInfoAsync(IWezen wezen, object userState);

        void ReadExtendedInfoAsync(IWezen wezen, object userState);

        void ReadLifeTimerInfoAsync(IWezen wezen, object userState);
    }
}
