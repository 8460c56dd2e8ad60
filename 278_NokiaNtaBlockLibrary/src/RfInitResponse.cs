using System;
using System.ComponentModel;

using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Subblock that contains the response of a GSM RF Init
    /// procedure
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class RfInitResponse : ResponseSubBlock
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RfInitResponse()
        {
        }
        /// <summary>
        /// Constructor taking the status and info as arguments
        /// </summary>
        /// <param name="status">The status value</param>
        /// <param name="info">The info value</param>
        public RfInitResponse(int status, int info)
            : base(status, info)
        {
        }
        #region Public properties
        #region SubBlock members

        /// <summary>
        /// Type of subblock
        /// </summary>
        public override SubBlockType SubBlockType
        {
            get
            {
                return SubBlockType.RfInitResponse;
            }
        }

        #endregion
        #endregion
    }
}
