/*
 * An abstract TD-SCDMA call response that adds a band and a numeric channel to the status and info
 * in ResponseSubBlock. It already reports TdScdmaCallResponse as its sub block type, and derived
 * classes may override that again. Neither property checks its value.
 */
using System;
using Nokia.NtaBlockLibrary.UISupport;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Nokia.NtaBlockLibrary
{
    [Serializable] // required for binary serialization for SubBlock transmission
    [TypeConverter(typeof(PropertySorter))]
    public abstract class TdScdmaCallResponse : ResponseSubBlock
    {
        public TdScdmaCallResponse()
        {
        }

        protected TdScdmaCallResponse(int status, int info)
            : base(status, info)
        {
        }
        /// <summary>
        /// Sets band and channel only; status and info keep what the parameterless base constructor
        /// gives them.
        /// </summary>
        public TdScdmaCallResponse(TdScdmaBand rfBand, ushort channel)
        {
            RFBand = rfBand;
            Channel = channel;
        }

        #region Properties
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaCallResponse; }
        }

        [Description("Band\r\n" +
            "\n" +
            "0=band_I, 1=band_II, 2=band_III, …\r\n")]
        [PropertyOrder(10)]
        public TdScdmaBand RFBand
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

        /// <summary>
        /// Order 20 places Channel after RFBand (10) when properties are ordered by these
        /// attributes.
        /// </summary>
        [PropertyOrder(20)]
        [Description("ETSI channel\r\n" + "\n" + "3gpp uarfcn\r\n")]
        public ushort Channel
        {
            get { return channel;  }
            set { channel = value; }
        }
        #endregion

        #region Locals
        private TdScdmaBand rfBand;
        private ushort channel;
        #endregion
    }
}
