using System;
using Nokia.NtaBlockLibrary.Utility;
using Nokia.NtaBlockLibrary.UISupport;


namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Generic subblock for all responses related to WCDMA
    /// </summary>
    public abstract class WcdmaResponseSubBlock : ResponseSubBlock
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WcdmaResponseSubBlock()
        {
        }

        /// <summary>
        /// Constructor that takes status and info as arguments
        /// </summary>
        /// <param name="status">Status</param>
        /// <param name="info">Info</param>
        protected WcdmaResponseSubBlock(
                int status,
                int info)
            : base(status, info)
        {
        }

        /// <summary>
        /// Constructor that takes band and channel as arguments
        /// </summary>
        /// <param name="rfBand">Frequency band</param>
        /// <param name="channel">Channel value</param>
        protected WcdmaResponseSubBlock(
                WcdmaBand rfBand,
                ushort channel)
        {
            this.RFBand = rfBand;
            this.Channel = channel;
        }

        /// <summary>Frequency band</summary>
        public WcdmaBand RFBand
        {
            get { return rfBand; }
            set{ rfBand = value ;}
        }

        /// <summary>Channel number</summary>
        public ushort Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        // Private fields
        private WcdmaBand rfBand;
        private ushort channel;
    }

    public sealed class WcdmaRXWaitResponse : WcdmaResponseSubBlock
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WcdmaRXWaitResponse() : base()
        {
        }

        /// <summary>
        /// Constructor that takes band | channel as arguments
        /// </summary>
        /// <param name="rfBand">Frequency band</param>
        /// <param name="channel">Channel number for the band</param>
        private WcdmaRXWaitResponse(WcdmaBand rfBand, ushort channel)
            : base(rfBand, channel)
        {
        }

        /// <summary>
        /// Constructor that takes band | channel | rssi as arguments
        /// </summary>
        /// <param name="rfBand">Frequency band</param>
        /// <param name="channel">Channel number for the band</param>
        /// <param name="rssi">RSSI value</param>
        public WcdmaRXWaitResponse(WcdmaBand rfBand, ushort channel,
                                    short rssi)
            : base(rfBand, channel)
        {
            this.RSSIValue = rssi;
        }

        /// <summary>
        /// Constructor that takes status and info as arguments
        /// </summary>
        /// <param name="status">Status</param>
        /// <param name="info">Info</param>
        public WcdmaRXWaitResponse(int status, int info)
            : base(status, info)
        {
        }

        #region SubBlock Members
        /// <summary>
        /// Type of subblock
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/SubBlockType/*' />
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXWaitResponse; }
        }

        #endregion

        //private field declaration
        private short rssiValue;

        #region Public Properties
        /// <summary>RSSI Measurement point</summary>
        public short RSSIValue
        {            
            get
            {
                return rssiValue;
            }
            set
            {
                rssiValue = value;
            }

        }

        #endregion Public Properties
    }
}
