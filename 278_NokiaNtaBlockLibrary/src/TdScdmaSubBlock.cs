using System;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.Utility;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Subblock for requests that are related to TDSCDMA
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public abstract class TdScdmaSubBlock : SubBlock, ISerializable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TdScdmaSubBlock()
        {
        }

        /// <summary>
        /// Constructor that takes band and channel as arguments
        /// </summary>
        /// <param name="rfBand">Frequency band</param>
        /// <param name="channel">Channel number for the given band</param>
        protected TdScdmaSubBlock(
                TdScdmaBand rfBand,
                string channel)
        {
            try
            {   
                this.RFBand = rfBand;
                this.Channel = channel;
            }
            catch (Exception ex)
            {
                throw new Exception("TdScdmaSubBlock channel setting exception", ex);
            }
        }

        /// <summary>
        /// Constructor that takes band and channel as arguments
        /// </summary>
        /// <param name="strRFBand">Frequency band string</param>
        /// <param name="channel">Channel number for the given band</param>
        protected TdScdmaSubBlock(string strRFBand, string channel)
        {
            try
            {
                this.RFBand = StringConversions.ConvertToTdScdmaBand(strRFBand);
            }
            catch (ArgumentException ae)
            {
                throw new NtaBlockException("String conversion failure", ae);
            }
            try
            {
                this.Channel = channel;
            }
            catch (Exception ex)
            {
                throw new Exception("TdScdmaSubBlock channel setting exception", ex);
            }
        }
        /// <summary>Frequency band</summary>
        [PropertyOrder(1)]
        [Description("Band\r\n" +
            "\n0: Band I\r\n1: Band II\r\n2: Band III\r\n3: Band IV\r\n4: Band V\r\n5: Band VI")]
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
        [PropertyOrder(2)]
        [Description("Channel\r\n" +
            "\nChannel number, definition per 3GPP UARFCN")]
        /// <summary>Channel number</summary>
        public string Channel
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
        #region ISerializable Members
        /// <summary>
        /// Used for serializing objects of this type
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/SerializationFunction/*' />
        public new void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("rfBand", rfBand);
            info.AddValue("channel", channel);
        }

        /// <summary>
        /// Constructor reserved for serialization
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/DeserializationConstructor/*' />
        protected TdScdmaSubBlock(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            rfBand = (TdScdmaBand)info.GetValue("rfBand", typeof(TdScdmaBand));
            channel = info.GetString("channel");
        }
        #endregion

        [NonSerialized]
        private TdScdmaBand rfBand;  //Band
        private string channel;
    }
}
