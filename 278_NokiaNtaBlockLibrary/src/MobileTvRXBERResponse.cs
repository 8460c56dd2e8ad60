using System;
using System.Xml.Serialization;
using System.ComponentModel;
namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Subblock for MobileTvRXBER request
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(NtaBlockLibrary.UISupport.PropertySorter))]
    public sealed class MobileTVRXBERResponse : ResponseSubBlock
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MobileTVRXBERResponse() : base() { }

        /// <summary>
        /// Constructor taking status and info as arguments
        /// </summary>
        /// <param name="status">Status</param>
        /// <param name="info">Info</param>
        /// <param name="ber">BER</param>
        public MobileTVRXBERResponse(int status, int info, short ber)
            : base(status, info)
        {
            this.BER = ber;
        }
        #region SubBlock Members
        /// <summary>
        /// Type of subblock
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/SubBlockType/*' />
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.MobileTVRXBERResponse; }
        }
        #endregion
        private short ber;

        /// <summary>BER</summary>
        public short BER
        {
            get
            {
                return ber;
            }
            set
            {
                ber = value;
            }
        }

    }
}
