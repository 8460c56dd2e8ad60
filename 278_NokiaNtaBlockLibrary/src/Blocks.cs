/*
 * Band and channel bases of the GSM and CDMA2000 request blocks and of the LTE and TD-SCDMA
 * response blocks, the GSM, TD-SCDMA and CDMA2000 receive points of the point lists, and the WLAN receive
 * trigger and RSSI requests.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Generic subblock for all requests related to GSM: band and channel.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public abstract class GsmSubBlock : SubBlock
    {
        protected GsmSubBlock()
        {
        }

        protected GsmSubBlock(GsmBand rfBand, string channel)
        {
            this.RFBand = rfBand;
            this.Channel = channel;
        }

        protected GsmSubBlock(string rfBand, string channel)
            : this((GsmBand)Enum.Parse(typeof(GsmBand), rfBand, true), channel)
        {
        }

        [PropertyOrder(1)]
        [Description("Band")]
        public GsmBand RFBand { get; set; }

        [PropertyOrder(2)]
        [Description("ETSI channel")]
        public string Channel { get; set; }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("rfBand", this.RFBand);
            info.AddValue("channel", this.Channel);
        }

        protected GsmSubBlock(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.RFBand = (GsmBand)info.GetValue("rfBand", typeof(GsmBand));
            this.Channel = info.GetString("channel");
        }
    }

    /// <summary>
    /// Generic subblock for all requests related to CDMA2000: band and channel.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public abstract class CdmaSubBlock : SubBlock
    {
        protected CdmaSubBlock()
        {
        }

        protected CdmaSubBlock(Cdma2kBand rfBand, string channel)
        {
            this.RFBand = rfBand;
            this.Channel = channel;
        }

        [PropertyOrder(1)]
        [Description("Band class")]
        public Cdma2kBand RFBand { get; set; }

        [PropertyOrder(2)]
        [Description("CDMA2K channel")]
        public string Channel { get; set; }
    }

    /// <summary>
    /// Generic subblock for all responses related to LTE: status and info, or band and channel.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public abstract class LteResponseSubBlock : ResponseSubBlock
    {
        protected LteResponseSubBlock()
        {
        }

        protected LteResponseSubBlock(int status, int info)
            : base(status, info)
        {
        }

        protected LteResponseSubBlock(LteBand rfBand, ushort channel)
        {
            this.RFBand = rfBand;
            this.Channel = channel;
        }

        [PropertyOrder(10)]
        [Description("Band")]
        public LteBand RFBand { get; set; }

        [PropertyOrder(11)]
        [Description("LTE channel")]
        public ushort Channel { get; set; }
    }

    /// <summary>
    /// Generic subblock for all responses related to TD-SCDMA: status and info, or band and channel.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public abstract class TdScdmaResponseSubBlock : ResponseSubBlock
    {
        protected TdScdmaResponseSubBlock()
        {
        }

        protected TdScdmaResponseSubBlock(int status, int info)
            : base(status, info)
        {
        }

        protected TdScdmaResponseSubBlock(TdScdmaBand rfBand, ushort channel)
        {
            this.RFBand = rfBand;
            this.Channel = channel;
        }

        [PropertyOrder(10)]
        [Description("Band")]
        public TdScdmaBand RFBand { get; set; }

        [PropertyOrder(11)]
        [Description("TD-SCDMA channel")]
        public ushort Channel { get; set; }
    }

    /// <summary>
    /// One expected GSM receive point: band, channel, Q8 level and time.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class GsmRXPoint
    {
        [PropertyOrder(1)]
        public GsmBand RFBand { get; set; }

        [PropertyOrder(2)]
        public string Channel { get; set; }

        [PropertyOrder(3)]
        [TypeConverter(typeof(Q8dBmTypeConverter))]
        public short Level { get; set; }

        [PropertyOrder(4)]
        public uint Time { get; set; }

        [PropertyOrder(5)]
        public RFSignalPath RFSignalPath { get; set; }
    }

    /// <summary>
    /// One expected TD-SCDMA receive point: band, channel, Q8 level, time and signal path.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class TdScdmaRXPoint
    {
        [PropertyOrder(1)]
        public TdScdmaBand RFBand { get; set; }

        [PropertyOrder(2)]
        public string Channel { get; set; }

        [PropertyOrder(3)]
        [TypeConverter(typeof(Q8dBmTypeConverter))]
        public short Level { get; set; }

        [PropertyOrder(4)]
        public uint Time { get; set; }

        [PropertyOrder(5)]
        public RFSignalPath RFSignalPath { get; set; }
    }

    /// <summary>
    /// One expected CDMA2000 receive point: band, channel, Q8 level and time.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class Cdma2kRXPoint
    {
        [PropertyOrder(1)]
        public Cdma2kBand RFBand { get; set; }

        [PropertyOrder(2)]
        public string Channel { get; set; }

        [PropertyOrder(3)]
        [TypeConverter(typeof(Q8dBmTypeConverter))]
        public short Level { get; set; }

        [PropertyOrder(4)]
        public uint Time { get; set; }

        [PropertyOrder(5)]
        public RFSignalPath RFSignalPath { get; set; }
    }

    /// <summary>
    /// Requests a WLAN receive trigger on a band and channel.
    /// </summary>
    [Serializable]
    public sealed class WlanRXTriggerRequest : WlanRequest
    {
        public WlanRXTriggerRequest()
        {
        }

        public WlanRXTriggerRequest(WlanBand wlanBand, ushort channel)
            : base(wlanBand, channel)
        {
        }

        private WlanRXTriggerRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WlanRXTriggerRequest; }
        }
    }

    /// <summary>
    /// Requests a WLAN RSSI measurement on a band and channel.
    /// </summary>
    [Serializable]
    public sealed class WlanRXRssiRequest : WlanRequest
    {
        public WlanRXRssiRequest()
        {
        }

        public WlanRXRssiRequest(WlanBand wlanBand, ushort channel)
            : base(wlanBand, channel)
        {
        }

        private WlanRXRssiRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WlanRXRssiRequest; }
        }
    }
}
