/*
 * Response for a TD-SCDMA RX wait, carrying a signed RSSI value besides the band, channel, status
 * and info kept by TdScdmaResponseSubBlock.
 */
#region Using Directives
using System;
#endregion

namespace Nokia.NtaBlockLibrary
{
    public sealed class TdScdmaRXWaitResponse : TdScdmaResponseSubBlock
    {
        private Int16 rssiValue;

        public TdScdmaRXWaitResponse()
            :
            base()
        { }
        private TdScdmaRXWaitResponse(int status, int info, TdScdmaBand band, UInt16 channel)
            :
            base(band, channel)
        { }
        /// <summary>
        /// RSSIValue stays 0 here unless it is set afterwards through its property.
        /// </summary>
        public TdScdmaRXWaitResponse(int status, int info)
            :
            base(status, info)
        { }

        /// <summary>
        /// rssi is stored through the RSSIValue setter, which accepts any Int16.
        /// </summary>
        public TdScdmaRXWaitResponse(TdScdmaBand band, UInt16 channel, Int16 rssi)
            :
            base(band, channel)
        {
            this.RSSIValue = rssi;
        }
        
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXWaitResponse; }
        }

        public Int16 RSSIValue
        {
            get { return rssiValue; }
            set { rssiValue = value; }
        }
    }

}
