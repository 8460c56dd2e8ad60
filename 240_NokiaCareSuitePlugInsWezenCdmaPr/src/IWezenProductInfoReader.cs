/*
 * Reads the four product information groups asynchronously. Each Read...Async call is answered by
 * the matching Completed event, whose arguments carry the items and the same userState that was
 * passed in.
 */
namespace Nokia.CareSuite.PlugIns.WezenCdmaProductInfo
{
    using System;

    using Nokia.CareSuite.ProductAdaptation;

    internal interface IWezenProductInfoReader
    {
        event EventHandler<ProductInfoEventArgs> ReadBasicInfoCompleted;

        event EventHandler<ProductInfoEventArgs> ReadExtendedInfoCompleted;

        event EventHandler<ProductInfoEventArgs> ReadLifeTimerInfoCompleted;

        event EventHandler<ProductInfoEventArgs> ReadCdmaInfoCompleted;

        void ReadBasicInfoAsync(IWezen wezen, object userState);

        void ReadExtendedInfoAsync(IWezen wezen, object userState);

        void ReadLifeTimerInfoAsync(IWezen wezen, object userState);

        void ReadCdmaInfoAsync(IWezen wezen, object userState);
    }
}
