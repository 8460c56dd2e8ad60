using System;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Subblock that represents the response for CDMA2k RX Synchronization
    /// </summary>
    public sealed class Cdma2kRXSyncResponse : ResponseSubBlockData
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public Cdma2kRXSyncResponse() : base()
        {
        }

        /// <summary>
        /// Constructor taking status and info as argument
        /// </summary>
        /// <param name="status">Status</param>
        /// <param name="info">Info</param>
        public Cdma2kRXSyncResponse(int status, int info) : base(status, info)
        {
        }

        #region SubBlock Members

        /// <summary>
        /// Type of the subblock
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/SubBlockType/*' />
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXSyncResponse; }
        }

        #endregion
    }
}
