using System;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Subblock for response related to LteTXDac subblock 
    /// </summary>
    public sealed class LteTXDacResponse : LteResponseSubBlock
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LteTXDacResponse() : base()
        {
        }

        /// <summary>
        /// Constructor that takes band and channel as arguments
        /// </summary>
        /// <param name="rfBand">Frequency band</param>
        /// <param name="channel">Channel number for the given band</param>
        public LteTXDacResponse(LteBand rfBand, ushort channel)
            : base(rfBand, channel)
        {
        }

        /// <summary>
        /// Constructor that takes status and info as arguments
        /// </summary>
        /// <param name="status">Status</param>
        /// <param name="info">Info</param>
        public LteTXDacResponse(
                int status,
                int info)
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
            get { return SubBlockType.LteTXDacResponse; }
        }
        #endregion
    }
}
