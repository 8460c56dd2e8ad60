using System;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Subblock that contains the response of a WCDMA RX Synchronization
    /// procedure
    /// </summary>
    public sealed class WcdmaRXSyncResponse : ResponseSubBlockData
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public WcdmaRXSyncResponse() : base()
        {
        }

        /// <summary>
        /// Constructor that takes status and info as arguments
        /// </summary>
        /// <param name="status">Status</param>
        /// <param name="info">Info</param>
        public WcdmaRXSyncResponse(int status, int info) : base(status, info)
        {
        }

        #region SubBlock Members

        /// <summary>
        /// Type of the subblock
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/SubBlockType/*' />
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXSyncResponse; }
        }

        #endregion
    }
}
