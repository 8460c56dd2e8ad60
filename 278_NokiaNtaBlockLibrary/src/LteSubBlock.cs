/*
 * Base for LTE sub blocks that adds a band and a text channel to SubBlock and carries both through
 * binary serialization. Derived request types chain to the band and channel constructor for normal
 * creation. They chain to the protected deserialization constructor so that base state, then band
 * and channel, are read before their own fields.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.ALT_Packet;

namespace Nokia.NtaBlockLibrary
{
    [Serializable] // required for binary serialization for SubBlock transmission
    [TypeConverter(typeof(PropertySorter))]
    public abstract class LteSubBlock : SubBlock, ISerializable
    {
        public LteSubBlock()
        {
        }
        /// <summary>
        /// Any exception raised while setting Channel is rethrown as a plain Exception with the
        /// message "invalid channel", keeping the original as InnerException. RFBand is set first
        /// and stays set.
        /// </summary>
        public LteSubBlock(LteBand rfBand, string channel)
        {
            RFBand = rfBand;
            try
            {
                Channel = channel;
            }
            catch (Exception ex)
            {
                throw new Exception("invalid channel", ex);
            }
        }

        #region Properties
        [Description("Band")]
        [PropertyOrder(1)]
        public LteBand RFBand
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
        [Description("LTE Channel\r\n" +
            "\n" +
            "band_I:   1\r\n" +
            "band_II:  2\r\n" +
            "band_III: 3\r\n"
        )]
        public string Channel
        {
            get { return channel; }
            set { channel = value; }
        }
        #endregion

        #region Locals
        [NonSerialized]
        private LteBand rfBand;
        private string channel;
        #endregion

        #region ISerializable Members

        /// <summary>
        /// Because the class lists ISerializable again, this public method becomes the interface
        /// implementation. Derived classes call it before adding their own keys.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("rfBand", rfBand);
            info.AddValue("channel", channel);
        }

        /// <summary>
        /// Protected so that derived deserialization constructors can chain to it.
        /// </summary>
        protected LteSubBlock(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            rfBand = (LteBand)info.GetValue("rfBand", typeof(LteBand));
            channel = info.GetString("channel");
        }

        #endregion
    }
}
