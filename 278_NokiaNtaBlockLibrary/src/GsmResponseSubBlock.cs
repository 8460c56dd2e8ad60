using System;
using System.ComponentModel;
using System.Drawing.Design;

using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Generic subblock for all responses related to GSM
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public abstract class GsmResponseSubBlock : ResponseSubBlock
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GsmResponseSubBlock()
        {
        }

        /// <summary>
        /// Constructor that takes status and info as arguments
        /// </summary>
        /// <param name="status">Status value</param>
        /// <param name="info">Info value</param>
        protected GsmResponseSubBlock(
                int status,
                int info)
            : base(status, info)
        {
        }

        /// <summary>
        /// Constructor that takes band and channel as arguments
        /// </summary>
        /// <param name="rfBand">Frequency band</param>
        /// <param name="channel">Channel number for the given band</param>
        public GsmResponseSubBlock(
            GsmBand rfBand,
            ushort channel)
        {
            this.RFBand = rfBand;
            this.Channel = channel;
        }


        [PropertyOrder(10)]
        [Description("Band\r\n" +
            "\n0=GSM850, 1=GSM900, 2=GSM1800, 3=GSM1900\r\n")]
        ///<summary>Frequency band</summary>
        public GsmBand RFBand
        {
            get
            {
                return rfBand;
            }
            set
            {
                rfBand = value;
            }
        }
        [PropertyOrder(1)]
        [Description("ETSI channel\r\n" +
            "\n(975-1023, 0-124, 128-251, 512-885)\r\n")]
        ///<summary>Channel number</summary>
        public ushort Channel
        {
            get
            {
                return channel;
            }
            set
            {
                channel = value;
            }
        }

        // Private fields
        private GsmBand rfBand;
        private ushort channel;
    }
}
