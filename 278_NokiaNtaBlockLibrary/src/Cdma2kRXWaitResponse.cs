using System;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Response for a Cdma2k RX Wait request
    /// </summary>
    public sealed class Cdma2kRXWaitResponse : Cdma2kResponseSubBlock
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Cdma2kRXWaitResponse() : base()
        {
        }

        /// <summary>
        /// Constructor that takes status and info as arguments
        /// </summary>
        /// <param name="status">Status</param>
        /// <param name="info">Info</param>
        public Cdma2kRXWaitResponse(int status, int info)
            : base(status, info) { }

        /// <summary>
        /// Constructor that takes band and channel as arguments
        /// </summary>
        /// <param name="rfBand">Frequency band</param>
        /// <param name="channel">Channel value</param>
        public Cdma2kRXWaitResponse(Cdma2kBand rfBand, string channel)
            : base(rfBand, channel)
        { }
        #region SubBlock Members
        /// <summary>
        /// Type of subblock
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/SubBlockType/*' />
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXWaitResponse; }
        }
        #endregion

        // Private Fields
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
