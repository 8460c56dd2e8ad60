/*
 * Defines the model contract the presenter drives: a read-status property for each of the four
 * sections, Begin calls that take a state object, and completion events that the presenter matches
 * back to that object. It also exposes the auto-read flag and the connection state.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.ProductApi.Product;

namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    internal delegate string GetProductInfo(IProduct product);

    internal interface IPapiProductInfoModel : IActivatable
    {
        event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;
        event EventHandler<ProductInfoEventArgs> ReadExtendedInfoCompleted;
        event EventHandler<ProductInfoEventArgs> ReadLifeTimeInfoCompleted;
        event EventHandler<ProductInfoEventArgs> ReadSimInfoCompleted;
        event EventHandler<ProductInfoEventArgs> ReadBasicInfoCompleted;
        event EventHandler<ProductInfoEventArgs> SoftwareStatusChanged;
        bool AutoRead { get; set; }
        ReadInfoStatus BasicInfoReadStatus { get; set; }
        ReadInfoStatus SimInfoReadStatus { get; set; }
        ReadInfoStatus LifeTimeInfoReadStatus { get; set; }
        ReadInfoStatus ExtendedInfoReadStatus { get; set; }

        bool ProductConnected { get; }
        bool CanShowFailedItem { get; }

        /// <summary>
        /// The presenter passes its current sync root as state and applies a completion only when
        /// that same object comes back as UserState.
        /// </summary>
        void BeginReadBasicInformation(Object state);
        void BeginReadSimInformation(Object state);
        void BeginReadLifeTimeInformation(Object state);
        void BeginReadExtendedInformation(Object state);
        void SendReport(bool success, string message);
        
    }
}
