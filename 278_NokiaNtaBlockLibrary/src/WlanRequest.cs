/*
 * Abstract base for WLAN request subblocks, holding a combined band and standard code plus a
 * channel number. XmlInclude names the two derived request types so that XmlSerializer can handle
 * them through this base type. Binary serialization goes through GetObjectData and the protected
 * constructor, which write and read the band and channel under the keys "wlanBand" and "channel".
 * Those keys must match on both sides.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Drawing.Design;

using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.Utility;
using System.Xml.Serialization;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Subblock for requests that are related to WLAN
    /// </summary>
    [
    XmlInclude(typeof(WlanRXTriggerRequest)),
    XmlInclude(typeof(WlanRXRssiRequest))
    ]
    public abstract class WlanRequest : SubBlock, ISerializable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WlanRequest()
        {
        }
        /// <summary>
        /// Constructor that takes band and channel as arguments
        /// </summary>
        /// <param name="wlanBand">Frequency band</param>
        /// <param name="channel">Channel number for the given band</param>
        public WlanRequest(WlanBand wlanBand, ushort channel)
        {
            // Both values are stored as given. The channel is not checked against the per-band
            // ranges shown in the Channel description.
            this.WlanBand = wlanBand;
            this.Channel = channel;
        }
        /// <summary>
        /// In the listed codes, the low byte picks the band (0 for 2.4 GHz, 1 for 4.9 GHz, 2 for 5
        /// GHz) and the high byte picks the standard. For example, 0x0300 is 802.11g in the 2.4 GHz
        /// band, and 0x0102 is 802.11a at 5 GHz.
        /// </summary>
        [PropertyOrder(1)]
        [Description("Choose between: 2.4 / 4.9 / 5 GHz. band and respective standard \r\n" +
        "\nValue----Band-------------Standard-----NTALibName\n" +

        "0x0000-----2.4 GHz Band-----CW-----------2.4GHz_CW\n" +
        "0x0200-----2.4 GHz Band-----802.11b------2.4GHz_11b\n" +
        "0x0300-----2.4 GHz Band-----802.11g------2.4GHz_11g\n" +
        "0x0400-----2.4 GHz Band-----802.11n------2.4GHz_11n\n" +
        "0x0700-----2.4 GHz Band-----802.11ad------2.4GHz_11ad\n" + 
        "0x0001-----4.9 GHz Band-----CW-----------4.9GHz_CW\n" +
        "0x0501-----4.9 GHz Band-----802.11y------4.9GHz_11y\n" +
        "0x0002-----5 GHz Band-------CW-----------5.0GHz_CW\n" +
        "0x0102-----5 GHz Band-------802.11a------5.0GHz_11a\n" +
        "0x0402-----5 GHz Band-------802.11a------5.0GHz_11n\n" +
        "0x0602-----5 GHz Band-------802.11ac------5.0GHz_11ac\n" +
        "0x0702-----5 GHz Band-------802.11ad------5.0GHz_11ad\n")]
        ///<summary>Frequency band and respective standard</summary>
        public WlanBand WlanBand
        {
            get
            {
                return wlanBand;
            }
            set
            {
                wlanBand = value;
            }
        }
        [PropertyOrder(2)]
        [Description("Channel used for the given band\r\n" +
        "\n2.4 GHz : [0; 14]\r\n4.9 GHz : [0; 19]\r\n5 GHz   : [0; 199]")]
        /// <summary>Channel number</summary>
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
        #region ISerializable Members
        /// <summary>
        /// Used for serializing objects of this type
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/SerializationFunction/*' />
        public new void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            // Base data goes in first. The protected constructor mirrors this by running
            // base(info, context) before it reads the two WLAN keys.
            base.GetObjectData(info, context);
            info.AddValue("wlanBand", wlanBand);
            info.AddValue("channel", channel);
        }

        /// <summary>
        /// Constructor reserved for serialization
        /// </summary>
        ///<include file='CommonComments.xml' path='comments/DeserializationConstructor/*' />
        protected WlanRequest(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            // The band is cast from GetValue because WlanBand is an enum. The channel reads back
            // with GetUInt16, matching the ushort written by GetObjectData.
            wlanBand = (WlanBand)info.GetValue("wlanBand", typeof(WlanBand));
            channel = info.GetUInt16("channel");
        }
        #endregion
        //private field declaration
        [NonSerialized]
        private WlanBand wlanBand;  //Band
        private ushort channel;

    }

}
