/*
 * Model contract used by the presenter. It raises connection-state and software-status changes,
 * and for each section a receiving event before a read and a received event carrying the items.
 * The On...Required methods start a section's read, and the automatic-read setting is stored and
 * read back through the set and get pair.
 */
namespace Nokia.CareSuite.PlugIns.WezenProductInfo
{
    using System;
    using Nokia.CareSuite.ProductAdaptation;

    public interface IWezenProductInfoModel : IActivatable
    {
        event EventHandler<WezenStateChangedEventArgs> ProductStateChanged;

        event EventHandler<ProductInfoEventArgs> SoftwareStatusChanged;

        // Basic info event of PIF. //
        event EventHandler<EventArgs> BasicInfoReceiving;
        event EventHandler<ProductInfoEventArgs> BasicInfoReceived;

        // Extended info event of PIF. //
        event EventHandler<EventArgs> ExtendedInfoReceiving;
        event EventHandler<ProductInfoEventArgs> ExtendedInfoReceived;

        // Life timer info event of PIF. //
        event EventHandler<EventArgs> LifeTimerInfoReceiving;
        event EventHandler<ProductInfoEventArgs> LifeTimerInfoReceived;

        /// <summary>
        /// When false, the presenter leaves failed items out instead of showing them as errors.
        /// </summary>
        bool CanShowFailedItem { get; }

        void OnBasicProductInfoRequired();
        void OnExtendedProductInfoRequired();
        void OnLifeTimerInfoRequired();

        void SetReadProductBasicInfoAutomatically(bool readInfoAutomatically);

        bool GetReadBasicProductInfoAutomatically();

        bool GetProductConnected();
    }
}
