using System;

namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    ///<summary>
    /// Pelravik CDMA ProductInfo Model interface.
    ///</summary>
    internal interface IPelravikCdmaProductInfoModel : IActivatable 
    {
        /// <summary>
        /// Gets the product state changed event.
        /// </summary>
        event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        /// <summary>
        /// Gets the software status changed event.
        /// </summary>
        event EventHandler<ProductInfoEventArgs> SoftwareStatusChanged;

        /// <summary>
        /// Gets the event arises before basic product info is read
        /// </summary>
        event EventHandler<EventArgs> BasicInfoReceiving;

        /// <summary>
        /// Gets the Basic product info received event.
        /// </summary>
        event EventHandler<ProductInfoEventArgs> BasicInfoReceived;

        /// <summary>
        /// Gets the event arises before Extended product info is read
        /// </summary>
        event EventHandler<EventArgs> ExtendedInfoReceiving;

        /// <summary>
        /// Gets the Extended product info received event.
        /// </summary>
        event EventHandler<ProductInfoEventArgs> ExtendedInfoReceived;

        /// <summary>
        /// Gets the event arises before life timer info is read
        /// </summary>
        event EventHandler<EventArgs> LifeTimerInfoReceiving;

        /// <summary>
        /// Gets the life timer info received event.
        /// </summary>
        event EventHandler<ProductInfoEventArgs> LifeTimerInfoReceived;

        /// <summary>
        /// Gets the event arises before TestModePhone info is read.
        /// </summary>
        event EventHandler<EventArgs> TestModePhoneInfoReceiving;

        /// <summary>
        /// Gets the TestModePhone info received event.
        /// </summary>
        event EventHandler<ProductInfoEventArgs> TestModePhoneInfoReceived;

        /// <summary>
        /// Gets the product basic info.
        /// </summary>
        void OnBasicProductInfoRequired();

        /// <summary>
        /// Sets whether to read the product basic info automatically
        /// </summary>
        /// <param name="readInfoAutomatically">True if read info automatically, otherwise false.</param>
        void SetReadProductBasicInfoAutomatically(bool readInfoAutomatically);

        /// <summary>
        /// Gets whether to read the product basic info automatically
        /// </summary>
        /// <returns>
        /// True if read info automatically, otherwise false
        /// </returns>
        bool GetReadBasicProductInfoAutomatically();

        /// <summary>
        /// Gets the product extended info.
        /// </summary>
        void OnExtendedProductInfoRequired();

        /// <summary>
        /// Gets the product life timer info.
        /// </summary>
        void OnLifeTimerInfoRequired();
        
        /// <summary>
        /// Gets the product test mode phone info.
        /// </summary>
        void OnTestModePhoneProductInfoRequired();

        /// <summary>
        /// Whether to display policy info
        /// </summary>
        /// <returns>
        /// True  - the policy info will be displayed. 
        /// False - the policy info will not be displayed.
        /// </returns>
        bool DisplayPolicyInfo();
    }
}
