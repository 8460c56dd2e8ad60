using System;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Subblock that contains the response of a GSM RX Synchronization
    /// procedure
    /// </summary>
    public sealed class GsmRXSyncResponse : ResponseSubBlockData
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public GsmRXSyncResponse()
        {
        }

        /// <summary>
        /// Constructor that takes status and info as arguments
        /// </summary>
        /// <param name="status">Status</param>
        /// <param name="info">Info</param>
        public GsmRXSyncResponse(int status, int info)
            : base(status, info)
        {
        }

        #region SubBlock Members

        /// <summary>
        /// Type of the subblock
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/SubBlockType/*' />
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXSyncResponse; }
        }

        #endregion
    }
}
