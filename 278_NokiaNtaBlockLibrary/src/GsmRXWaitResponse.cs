using System;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Response for GsmRXWait request
    /// </summary>
    public sealed class GsmRXWaitResponse : GsmResponseSubBlock
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GsmRXWaitResponse() : base()
        {

        }
        /// <summary>
        /// Constructor that takes status and info as arguments
        /// </summary>
        /// <param name="status">Status</param>
        /// <param name="info">Info</param>
        public GsmRXWaitResponse(
                int status,
                int info)
            : base(status, info)
        { }

        /// <summary>
        /// Constructor that takes band and channel as arguments
        /// </summary>
        /// <param name="rfBand">Frequency band</param>
        /// <param name="channel">Channel value</param>
        public GsmRXWaitResponse(GsmBand rfBand, ushort channel)
            : base(rfBand, channel)
        {
        }

        #region SubBlock Members
        /// <summary>
        /// Type of subclock
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/SubBlockType/*' />
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXWaitResponse; }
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
