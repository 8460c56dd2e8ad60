/*
 * Describes the product information model that the presenter drives. Its events come in pairs for
 * each of the four sections, basic, extended, life-timer and CDMA: a Receiving event when a read
 * starts and a Received event carrying the items. The On...Required methods are called when a
 * section is expanded. Further members expose the product's connection state and the stored
 * setting for reading basic info automatically.
 */
namespace Nokia.CareSuite.PlugIns.WezenCdmaProductInfo
{
    using System;

    using Nokia.CareSuite.ProductAdaptation;

    public interface IWezenCdmaProductInfoModel : IActivatable
    {
        #region Events

        event EventHandler<WezenStateChangedEventArgs> ProductStateChanged;

        event EventHandler<ProductInfoEventArgs> SoftwareStatusChanged;

        event EventHandler<EventArgs> BasicInfoReceiving;

        event EventHandler<ProductInfoEventArgs> BasicInfoReceived;

        event EventHandler<EventArgs> ExtendedInfoReceiving;

        event EventHandler<ProductInfoEventArgs> ExtendedInfoReceived;

        event EventHandler<EventArgs> LifeTimerInfoReceiving;

        event EventHandler<ProductInfoEventArgs> LifeTimerInfoReceived;

        event EventHandler<EventArgs> CdmaInfoReceiving;

        event EventHandler<ProductInfoEventArgs> CdmaInfoReceived;

        #endregion

        /// <summary>
        /// The presenter reads this for each failed item; when false, items carrying an Error are
        /// left out of the section instead of being shown as error rows.
        /// </summary>
        bool CanShowFailedItem { get; }

        void OnBasicProductInfoRequired();

        void OnExtendedProductInfoRequired();

        void OnLifeTimerInfoRequired();

        void OnCdmaInfoRequired();

        void SetReadProductBasicInfoAutomatically(bool readInfoAutomatically);

        bool GetReadBasicProductInfoAutomatically();

        bool GetProductConnected();
    }
}
