/*
 * The RF request and response sub blocks of the NTA2 tests that the ISI adaptation converts: each
 * holds the fields that its conversion writes to or reads from the ISI sub block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Request sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXAlignRequest : SubBlock
    {
        public Cdma2kRXAlignRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXAlignRequest; }
        }

        public Cdma2kBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public short ExpectedLevel { get; set; }

        public ushort Duration { get; set; }

        public ushort ConfigPattern { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXAlignResponse : ResponseSubBlock
    {
        public Cdma2kRXAlignResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXAlignResponse; }
        }

        public List<ushort> Data { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXFerRequest : SubBlock
    {
        public Cdma2kRXFerRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXFerRequest; }
        }

        public Cdma2kBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public short ExpectedLevel { get; set; }

        public ushort AmountOfBits { get; set; }

        public ushort Sequence { get; set; }

        public ushort Duration { get; set; }

        public ushort ConfigPattern { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXFerResponse : ResponseSubBlock
    {
        public Cdma2kRXFerResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXFerResponse; }
        }

        public Cdma2kBand RFBand { get; set; }

        public string Channel { get; set; }

        public short Ber { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXGainCalibRequest : SubBlock
    {
        /// <summary>
        /// Id of the sub block in the NTA RF test server's messages.
        /// </summary>
        public const ushort SUBBLOCK_ID = 0x10C2;

        public Cdma2kRXGainCalibRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXGainCalibRequest; }
        }

        public ushort NumberOfPoints { get; set; }

        public List<Cdma2kRXPoint> Points { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXGainCalibResponse : ResponseSubBlock
    {
        /// <summary>
        /// Id of the sub block in the NTA RF test server's messages.
        /// </summary>
        public const ushort SUBBLOCK_ID = 0x10C3;

        public Cdma2kRXGainCalibResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXGainCalibResponse; }
        }

        public List<ushort> Data { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXIQRequest : SubBlock
    {
        public Cdma2kRXIQRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXIQRequest; }
        }

        public Cdma2kBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort Duration { get; set; }

        public IQSelect IQSelect { get; set; }

        public short ExpectedLevel { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXIQResponse : ResponseSubBlock
    {
        public Cdma2kRXIQResponse()
        {
        }

        public Cdma2kRXIQResponse(Cdma2kBand rfBand, string channel, IQSelect iqSelect, List<short> ivalues, List<short> qvalues)
        {
            this.RFBand = rfBand;
            this.Channel = channel;
            this.IqSelect = iqSelect;
            this.Ivalues = ivalues;
            this.Qvalues = qvalues;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXIQResponse; }
        }

        public Cdma2kBand RFBand { get; set; }

        public string Channel { get; set; }

        public IQSelect IqSelect { get; set; }

        public List<short> Ivalues { get; set; }

        public List<short> Qvalues { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXRssiRequest : SubBlock
    {
        public Cdma2kRXRssiRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXRssiRequest; }
        }

        public Cdma2kBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort Duration { get; set; }

        public IQSelect IQSelect { get; set; }

        public short ExpectedLevel { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXRssiResponse : ResponseSubBlock
    {
        public Cdma2kRXRssiResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXRssiResponse; }
        }

        public Cdma2kBand RFBand { get; set; }

        public string Channel { get; set; }

        public short RSSIValue { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXSnrRequest : SubBlock
    {
        /// <summary>
        /// Id of the sub block in the NTA RF test server's messages.
        /// </summary>
        public const ushort SUBBLOCK_ID = 0x10C4;

        public Cdma2kRXSnrRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXSnrRequest; }
        }

        public ushort NumberOfPoints { get; set; }

        public List<Cdma2kRXPoint> Points { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXSnrResponse : ResponseSubBlock
    {
        /// <summary>
        /// Id of the sub block in the NTA RF test server's messages.
        /// </summary>
        public const ushort SUBBLOCK_ID = 0x10C5;

        public Cdma2kRXSnrResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXSnrResponse; }
        }

        public short SNR { get; set; }

        public short IQDifference { get; set; }

        public List<ushort> Data { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXWaitRequest : SubBlock
    {
        public Cdma2kRXWaitRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXWaitRequest; }
        }

        public Cdma2kBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public short TriggerLevel { get; set; }

        public ushort Timeout { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXWaitV2Request : SubBlock
    {
        public Cdma2kRXWaitV2Request()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXWaitV2Request; }
        }

        public Cdma2kBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public short TriggerLevel { get; set; }

        public ushort TriggerMode { get; set; }

        public ushort Timeout { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kRXWaitV2Response : ResponseSubBlock
    {
        public Cdma2kRXWaitV2Response()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kRXWaitV2Response; }
        }

        public Cdma2kBand RFBand { get; set; }

        public string Channel { get; set; }

        public short RSSIValue { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kTXAlignRequest : SubBlock
    {
        public Cdma2kTXAlignRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kTXAlignRequest; }
        }

        public Cdma2kBand RFBand { get; set; }

        public string Channel { get; set; }

        public ushort Duration { get; set; }

        public ushort ConfigPattern { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Cdma2k tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kTXAlignResponse : ResponseSubBlock
    {
        public Cdma2kTXAlignResponse()
        {
        }

        public Cdma2kTXAlignResponse(List<ushort> powerresults)
        {
            this.Powerresults = powerresults;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kTXAlignResponse; }
        }

        public List<ushort> Powerresults { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Gsm tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmRXAlignRequest : SubBlock
    {
        public GsmRXAlignRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXAlignRequest; }
        }

        public GsmBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public short ExpectedLevel { get; set; }

        public ushort Duration { get; set; }

        public ushort ConfigPattern { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Gsm tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmRXAlignResponse : ResponseSubBlock
    {
        public GsmRXAlignResponse()
        {
        }

        public GsmRXAlignResponse(int status, int rssi, List<ushort> iqValues)
        {
            this.Status = status;
            this.Rssi = rssi;
            this.IqValues = iqValues;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXAlignResponse; }
        }

        public int Rssi { get; set; }

        public List<ushort> IqValues { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Gsm tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmRXBerRequest : SubBlock
    {
        public GsmRXBerRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXBerRequest; }
        }

        public GsmBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public short ExpectedLevel { get; set; }

        public ushort Modulation { get; set; }

        public ushort MCS { get; set; }

        public ushort AmountOfBits { get; set; }

        public ushort Sequence { get; set; }

        public ushort Duration { get; set; }

        public ushort ConfigPattern { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Gsm tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmRXIqRequest : SubBlock
    {
        public GsmRXIqRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXIqRequest; }
        }

        public GsmBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort TSActivityAsInt16 { get; set; }

        public IQSelect IQSelect { get; set; }

        public short ExpectedLevel { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Gsm tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmRXIqResponse : ResponseSubBlock
    {
        public GsmRXIqResponse()
        {
        }

        public GsmRXIqResponse(GsmBand band, ushort channel, GsmTimeSlots activeTS, List<short> iValues0, List<short> qValues0, List<short> iValues1, List<short> qValues1, List<short> iValues2, List<short> qValues2, List<short> iValues3, List<short> qValues3, List<short> iValues4, List<short> qValues4, List<short> iValues5, List<short> qValues5, List<short> iValues6, List<short> qValues6, List<short> iValues7, List<short> qValues7)
        {
            this.RFBand = band;
            this.Channel = channel;
            this.ActiveTS = activeTS;
            this.IValues0 = iValues0;
            this.QValues0 = qValues0;
            this.IValues1 = iValues1;
            this.QValues1 = qValues1;
            this.IValues2 = iValues2;
            this.QValues2 = qValues2;
            this.IValues3 = iValues3;
            this.QValues3 = qValues3;
            this.IValues4 = iValues4;
            this.QValues4 = qValues4;
            this.IValues5 = iValues5;
            this.QValues5 = qValues5;
            this.IValues6 = iValues6;
            this.QValues6 = qValues6;
            this.IValues7 = iValues7;
            this.QValues7 = qValues7;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXIqResponse; }
        }

        public GsmBand RFBand { get; set; }

        public ushort Channel { get; set; }

        public GsmTimeSlots ActiveTS { get; set; }

        public List<short> IValues0 { get; set; }

        public List<short> QValues0 { get; set; }

        public List<short> IValues1 { get; set; }

        public List<short> QValues1 { get; set; }

        public List<short> IValues2 { get; set; }

        public List<short> QValues2 { get; set; }

        public List<short> IValues3 { get; set; }

        public List<short> QValues3 { get; set; }

        public List<short> IValues4 { get; set; }

        public List<short> QValues4 { get; set; }

        public List<short> IValues5 { get; set; }

        public List<short> QValues5 { get; set; }

        public List<short> IValues6 { get; set; }

        public List<short> QValues6 { get; set; }

        public List<short> IValues7 { get; set; }

        public List<short> QValues7 { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Gsm tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmRXRssiRequest : SubBlock
    {
        public GsmRXRssiRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXRssiRequest; }
        }

        public GsmBand RFBand { get; set; }

        public string Channel { get; set; }

        public ushort TSActivityAsInt16 { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public IQSelect IQSelect { get; set; }

        public short ExpectedLevel { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Gsm tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmRXRssiResponse : ResponseSubBlock
    {
        public GsmRXRssiResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXRssiResponse; }
        }

        public GsmBand RFBand { get; set; }

        public ushort Channel { get; set; }

        public short RssiTs0 { get; set; }

        public short RssiTs1 { get; set; }

        public short RssiTs2 { get; set; }

        public short RssiTs3 { get; set; }

        public short RssiTs4 { get; set; }

        public short RssiTs5 { get; set; }

        public short RssiTs6 { get; set; }

        public short RssiTs7 { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Gsm tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmRXSnrRequest : SubBlock
    {
        public GsmRXSnrRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXSnrRequest; }
        }

        public ushort NumberOfPoints { get; set; }

        public List<GsmRXPoint> Points { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Gsm tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmRXSnrResponse : ResponseSubBlock
    {
        public GsmRXSnrResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXSnrResponse; }
        }

        public short Snr { get; set; }

        public short IqDifference { get; set; }

        public List<ushort> Data { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Gsm tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmRXWaitRequest : SubBlock
    {
        public GsmRXWaitRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXWaitRequest; }
        }

        public GsmBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public short TriggerLevel { get; set; }

        public ushort Timeout { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Gsm tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmTXDacResponse : ResponseSubBlock
    {
        public GsmTXDacResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmTXDacResponse; }
        }

        public GsmBand RFBand { get; set; }

        public ushort Channel { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Gsm tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmTXPclResponse : ResponseSubBlock
    {
        public GsmTXPclResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmTXPclResponse; }
        }

        public GsmBand RFBand { get; set; }

        public ushort Channel { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Lte tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteRXAlignResponse : ResponseSubBlockData
    {
        public LteRXAlignResponse()
        {
        }

        public LteRXAlignResponse(List<ushort> data)
            : base(data)
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteRXAlignResponse; }
        }
    }

    /// <summary>
    /// Request sub block of the NTA2 Lte tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteRXGainCalibRequest : SubBlock
    {
        public LteRXGainCalibRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteRXGainCalibRequest; }
        }

        public ushort NumberOfPoints { get; set; }

        public List<LteRXPoint> Points { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Lte tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteRXGainCalibResponse : ResponseSubBlockData
    {
        public LteRXGainCalibResponse()
        {
        }

        public LteRXGainCalibResponse(List<ushort> data)
            : base(data)
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteRXGainCalibResponse; }
        }
    }

    /// <summary>
    /// Request sub block of the NTA2 Lte tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteRXIqRequest : SubBlock
    {
        public LteRXIqRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteRXIqRequest; }
        }

        public LteBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort Bandwidth { get; set; }

        public ushort SFActivityAsInt16 { get; set; }

        public IQSelect IQSelect { get; set; }

        public short ExpectedLevel { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Lte tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteRXIqResponse : ResponseSubBlock
    {
        public LteRXIqResponse()
        {
        }

        public LteRXIqResponse(LteBand band, ushort channel, LteSubFrames subframes, List<short> existiqItemsI0, List<short> existiqItemsQ0, List<short> existiqItemsI1, List<short> existiqItemsQ1, List<short> existiqItemsI2, List<short> existiqItemsQ2, List<short> existiqItemsI3, List<short> existiqItemsQ3, List<short> existiqItemsI4, List<short> existiqItemsQ4, List<short> existiqItemsI5, List<short> existiqItemsQ5, List<short> existiqItemsI6, List<short> existiqItemsQ6, List<short> existiqItemsI7, List<short> existiqItemsQ7, List<short> existiqItemsI8, List<short> existiqItemsQ8, List<short> existiqItemsI9, List<short> existiqItemsQ9)
        {
            this.RFBand = band;
            this.Channel = channel;
            this.Subframes = subframes;
            this.ExistiqItemsI0 = existiqItemsI0;
            this.ExistiqItemsQ0 = existiqItemsQ0;
            this.ExistiqItemsI1 = existiqItemsI1;
            this.ExistiqItemsQ1 = existiqItemsQ1;
            this.ExistiqItemsI2 = existiqItemsI2;
            this.ExistiqItemsQ2 = existiqItemsQ2;
            this.ExistiqItemsI3 = existiqItemsI3;
            this.ExistiqItemsQ3 = existiqItemsQ3;
            this.ExistiqItemsI4 = existiqItemsI4;
            this.ExistiqItemsQ4 = existiqItemsQ4;
            this.ExistiqItemsI5 = existiqItemsI5;
            this.ExistiqItemsQ5 = existiqItemsQ5;
            this.ExistiqItemsI6 = existiqItemsI6;
            this.ExistiqItemsQ6 = existiqItemsQ6;
            this.ExistiqItemsI7 = existiqItemsI7;
            this.ExistiqItemsQ7 = existiqItemsQ7;
            this.ExistiqItemsI8 = existiqItemsI8;
            this.ExistiqItemsQ8 = existiqItemsQ8;
            this.ExistiqItemsI9 = existiqItemsI9;
            this.ExistiqItemsQ9 = existiqItemsQ9;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteRXIqResponse; }
        }

        public LteBand RFBand { get; set; }

        public ushort Channel { get; set; }

        public LteSubFrames Subframes { get; set; }

        public List<short> ExistiqItemsI0 { get; set; }

        public List<short> ExistiqItemsQ0 { get; set; }

        public List<short> ExistiqItemsI1 { get; set; }

        public List<short> ExistiqItemsQ1 { get; set; }

        public List<short> ExistiqItemsI2 { get; set; }

        public List<short> ExistiqItemsQ2 { get; set; }

        public List<short> ExistiqItemsI3 { get; set; }

        public List<short> ExistiqItemsQ3 { get; set; }

        public List<short> ExistiqItemsI4 { get; set; }

        public List<short> ExistiqItemsQ4 { get; set; }

        public List<short> ExistiqItemsI5 { get; set; }

        public List<short> ExistiqItemsQ5 { get; set; }

        public List<short> ExistiqItemsI6 { get; set; }

        public List<short> ExistiqItemsQ6 { get; set; }

        public List<short> ExistiqItemsI7 { get; set; }

        public List<short> ExistiqItemsQ7 { get; set; }

        public List<short> ExistiqItemsI8 { get; set; }

        public List<short> ExistiqItemsQ8 { get; set; }

        public List<short> ExistiqItemsI9 { get; set; }

        public List<short> ExistiqItemsQ9 { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Lte tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteRXRssiRequest : SubBlock
    {
        public LteRXRssiRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteRXRssiRequest; }
        }

        public LteBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort Bandwidth { get; set; }

        public ushort SFActivityAsInt16 { get; set; }

        public IQSelect IQSelect { get; set; }

        public short ExpectedLevel { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Lte tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteRXSnrRequest : SubBlock
    {
        public LteRXSnrRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteRXSnrRequest; }
        }

        public ushort NumberOfPoints { get; set; }

        public List<LteRXPoint> Points { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Lte tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteRXSyncRequest : SubBlock
    {
        public LteRXSyncRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteRXSyncRequest; }
        }

        public ushort NumberOfPoints { get; set; }

        public ushort Timeout { get; set; }

        public List<LteRXPoint> Points { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Lte tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteRXWaitRequest : SubBlock
    {
        public LteRXWaitRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteRXWaitRequest; }
        }

        public LteBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort Bandwidth { get; set; }

        public IQSelect IQSelect { get; set; }

        public short TriggerLevel { get; set; }

        public ushort Timeout { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Lte tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteRXWaitResponse : ResponseSubBlock
    {
        public LteRXWaitResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteRXWaitResponse; }
        }

        public LteBand RFBand { get; set; }

        public ushort LteChannel { get; set; }

        public short RSSIValue { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Lte tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteTXAlignRequest : SubBlock
    {
        public LteTXAlignRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteTXAlignRequest; }
        }

        public LteBand RFBand { get; set; }

        public string Channel { get; set; }

        public ushort Duration { get; set; }

        public ushort ConfigPattern { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Lte tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteTXDbmResponse : ResponseSubBlock
    {
        public LteTXDbmResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteTXDbmResponse; }
        }

        public LteBand RFBand { get; set; }

        public ushort LteChannel { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Ltefdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtefddRXAlignRequest : SubBlock
    {
        public LtefddRXAlignRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtefddRXAlignRequest; }
        }

        public LteBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public short ExpectedLevel { get; set; }

        public ushort Duration { get; set; }

        public ushort ConfigPattern { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Ltefdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtefddRXAlignResponse : ResponseSubBlock
    {
        public LtefddRXAlignResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtefddRXAlignResponse; }
        }

        public List<ushort> Data { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Ltefdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtefddRXIqResponse : ResponseSubBlock
    {
        public LtefddRXIqResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtefddRXIqResponse; }
        }

        public LteBand RFBand { get; set; }

        public ushort LteChannel { get; set; }

        public IQSelect IQSelect { get; set; }

        public List<short> I_samples { get; set; }

        public List<short> Q_samples { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Ltefdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtefddTXAlignRequest : SubBlock
    {
        public LtefddTXAlignRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtefddTXAlignRequest; }
        }

        public LteBand RFBand { get; set; }

        public string Channel { get; set; }

        public ushort Duration { get; set; }

        public ushort ConfigPattern { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Ltefdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtefddTXAlignResponse : ResponseSubBlockData
    {
        public LtefddTXAlignResponse()
        {
        }

        public LtefddTXAlignResponse(List<ushort> data)
            : base(data)
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtefddTXAlignResponse; }
        }
    }

    /// <summary>
    /// Request sub block of the NTA2 Ltefdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtefddTXDacRequest : SubBlock
    {
        public LtefddTXDacRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtefddTXDacRequest; }
        }

        public LteBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort Bandwidth { get; set; }

        public ushort ResourceBlocks { get; set; }

        public ushort ResourceStartBlockIndex { get; set; }

        public ushort CyclicPrefix { get; set; }

        public ushort Modulation { get; set; }

        public ushort StepDuration { get; set; }

        public ushort DataSize { get; set; }

        public ushort NumberOfSteps { get; set; }

        public ushort[] TxControlData { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Ltefdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtefddTXDacResponse : ResponseSubBlock
    {
        public LtefddTXDacResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtefddTXDacResponse; }
        }

        public LteBand RFBand { get; set; }

        public ushort LteChannel { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Ltefdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtefddTXDbmResponse : ResponseSubBlock
    {
        public LtefddTXDbmResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtefddTXDbmResponse; }
        }

        public LteBand RFBand { get; set; }

        public ushort LteChannel { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Ltetdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtetddRXAlignRequest : LtetddSubBlock
    {
        public LtetddRXAlignRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtetddRXAlignRequest; }
        }

        public RFSignalPath RFSignalPath { get; set; }

        public short ExpectedLevel { get; set; }

        public ushort Duration { get; set; }

        public ushort ConfigPattern { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Ltetdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtetddRXAlignResponse : ResponseSubBlock
    {
        public LtetddRXAlignResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtetddRXAlignResponse; }
        }

        public List<ushort> Data { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Ltetdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtetddRXIqRequest : LtetddSubBlock
    {
        public LtetddRXIqRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtetddRXIqRequest; }
        }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort Bandwidth { get; set; }

        public ushort RadioFrameActivityAsInt16 { get; set; }

        public IQSelect IQSelect { get; set; }

        public short ExpectedLevel { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Ltetdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtetddRXIqResponse : ResponseSubBlock
    {
        public LtetddRXIqResponse()
        {
        }

        public LtetddRXIqResponse(LteBand band, ushort chan, LteSubFrames sfn, List<short> itemsSf0, List<short> itemsQf0, List<short> itemsSf1, List<short> itemsQf1, List<short> itemsSf2, List<short> itemsQf2, List<short> itemsSf3, List<short> itemsQf3, List<short> itemsSf4, List<short> itemsQf4, List<short> itemsSf5, List<short> itemsQf5, List<short> itemsSf6, List<short> itemsQf6, List<short> itemsSf7, List<short> itemsQf7, List<short> itemsSf8, List<short> itemsQf8, List<short> itemsSf9, List<short> itemsQf9)
        {
            this.RFBand = band;
            this.Channel = chan;
            this.Sfn = sfn;
            this.ItemsSf0 = itemsSf0;
            this.ItemsQf0 = itemsQf0;
            this.ItemsSf1 = itemsSf1;
            this.ItemsQf1 = itemsQf1;
            this.ItemsSf2 = itemsSf2;
            this.ItemsQf2 = itemsQf2;
            this.ItemsSf3 = itemsSf3;
            this.ItemsQf3 = itemsQf3;
            this.ItemsSf4 = itemsSf4;
            this.ItemsQf4 = itemsQf4;
            this.ItemsSf5 = itemsSf5;
            this.ItemsQf5 = itemsQf5;
            this.ItemsSf6 = itemsSf6;
            this.ItemsQf6 = itemsQf6;
            this.ItemsSf7 = itemsSf7;
            this.ItemsQf7 = itemsQf7;
            this.ItemsSf8 = itemsSf8;
            this.ItemsQf8 = itemsQf8;
            this.ItemsSf9 = itemsSf9;
            this.ItemsQf9 = itemsQf9;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtetddRXIqResponse; }
        }

        public LteBand RFBand { get; set; }

        public ushort Channel { get; set; }

        public LteSubFrames Sfn { get; set; }

        public List<short> ItemsSf0 { get; set; }

        public List<short> ItemsQf0 { get; set; }

        public List<short> ItemsSf1 { get; set; }

        public List<short> ItemsQf1 { get; set; }

        public List<short> ItemsSf2 { get; set; }

        public List<short> ItemsQf2 { get; set; }

        public List<short> ItemsSf3 { get; set; }

        public List<short> ItemsQf3 { get; set; }

        public List<short> ItemsSf4 { get; set; }

        public List<short> ItemsQf4 { get; set; }

        public List<short> ItemsSf5 { get; set; }

        public List<short> ItemsQf5 { get; set; }

        public List<short> ItemsSf6 { get; set; }

        public List<short> ItemsQf6 { get; set; }

        public List<short> ItemsSf7 { get; set; }

        public List<short> ItemsQf7 { get; set; }

        public List<short> ItemsSf8 { get; set; }

        public List<short> ItemsQf8 { get; set; }

        public List<short> ItemsSf9 { get; set; }

        public List<short> ItemsQf9 { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Ltetdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtetddRXRssiRequest : LtetddSubBlock
    {
        public LtetddRXRssiRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtetddRXRssiRequest; }
        }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort Bandwidth { get; set; }

        public ushort RadioFrameActivityAsInt16 { get; set; }

        public IQSelect IQSelect { get; set; }

        public short ExpectedLevel { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Ltetdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtetddRXRssiResponse : ResponseSubBlock
    {
        public LtetddRXRssiResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtetddRXRssiResponse; }
        }

        public LteBand RFBand { get; set; }

        public ushort LteChannel { get; set; }

        public short RssiSf0 { get; set; }

        public short RssiSf1 { get; set; }

        public short RssiSf2 { get; set; }

        public short RssiSf3 { get; set; }

        public short RssiSf4 { get; set; }

        public short RssiSf5 { get; set; }

        public short RssiSf6 { get; set; }

        public short RssiSf7 { get; set; }

        public short RssiSf8 { get; set; }

        public short RssiSf9 { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Ltetdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtetddRXWaitRequest : LtetddSubBlock
    {
        public LtetddRXWaitRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtetddRXWaitRequest; }
        }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort Bandwidth { get; set; }

        public IQSelect IQSelect { get; set; }

        public short TriggerLevel { get; set; }

        public ushort TriggerMode { get; set; }

        public ushort Timeout { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Ltetdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtetddRXWaitResponse : ResponseSubBlock
    {
        public LtetddRXWaitResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtetddRXWaitResponse; }
        }

        public LteBand RFBand { get; set; }

        public ushort LteChannel { get; set; }

        public short RSSIValue { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Ltetdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtetddTXAlignRequest : LtetddSubBlock
    {
        public LtetddTXAlignRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtetddTXAlignRequest; }
        }

        public ushort Duration { get; set; }

        public ushort ConfigPattern { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Ltetdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtetddTXAlignResponse : ResponseSubBlock
    {
        public LtetddTXAlignResponse()
        {
        }

        public LtetddTXAlignResponse(List<ushort> resultList)
        {
            this.ResultList = resultList;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtetddTXAlignResponse; }
        }

        public List<ushort> ResultList { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Ltetdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtetddTXDacRequest : LtetddSubBlock
    {
        public LtetddTXDacRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtetddTXDacRequest; }
        }

        public ushort DataSize { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort RadioFrameActivityAsInt16 { get; set; }

        public ushort Bandwidth { get; set; }

        public ushort ResourceBlocks { get; set; }

        public ushort ResourceBlockStartIndex { get; set; }

        public ushort CyclicPrefix { get; set; }

        public ushort Modulation { get; set; }

        public ushort[] SF_0_DAC { get; set; }

        public ushort[] SF_1_DAC { get; set; }

        public ushort[] SF_2_DAC { get; set; }

        public ushort[] SF_3_DAC { get; set; }

        public ushort[] SF_4_DAC { get; set; }

        public ushort[] SF_5_DAC { get; set; }

        public ushort[] SF_6_DAC { get; set; }

        public ushort[] SF_7_DAC { get; set; }

        public ushort[] SF_8_DAC { get; set; }

        public ushort[] SF_9_DAC { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Ltetdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtetddTXDacResponse : ResponseSubBlock
    {
        public LtetddTXDacResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtetddTXDacResponse; }
        }

        public LteBand RFBand { get; set; }

        public ushort LteChannel { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Ltetdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtetddTXDbmRequest : LtetddSubBlock
    {
        public LtetddTXDbmRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtetddTXDbmRequest; }
        }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort RadioFrameActivityAsInt16 { get; set; }

        public ushort Bandwidth { get; set; }

        public ushort ResourceBlocks { get; set; }

        public ushort ResourceBlockStartIndex { get; set; }

        public ushort CyclicPrefix { get; set; }

        public ushort Modulation { get; set; }

        public short Sf0Power { get; set; }

        public short Sf1Power { get; set; }

        public short Sf2Power { get; set; }

        public short Sf3Power { get; set; }

        public short Sf4Power { get; set; }

        public short Sf5Power { get; set; }

        public short Sf6Power { get; set; }

        public short Sf7Power { get; set; }

        public short Sf8Power { get; set; }

        public short Sf9Power { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Ltetdd tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtetddTXDbmResponse : ResponseSubBlock
    {
        public LtetddTXDbmResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtetddTXDbmResponse; }
        }

        public LteBand RFBand { get; set; }

        public ushort LteChannel { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Rf tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class RfCalibrationValuesLoadRequest : SubBlock
    {
        public RfCalibrationValuesLoadRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.RfCalibrationValuesLoadRequest; }
        }

        public ushort Config { get; set; }

        public ushort DataSelect { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Rf tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class RfCalibrationValuesStoreRequest : SubBlock
    {
        public RfCalibrationValuesStoreRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.RfCalibrationValuesStoreRequest; }
        }

        public ushort Config { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Rf tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class RfCalibrationValuesStoreResponse : ResponseSubBlock
    {
        public RfCalibrationValuesStoreResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.RfCalibrationValuesStoreResponse; }
        }
    }

    /// <summary>
    /// Response sub block of the NTA2 Rf tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class RfIcReadResponse : ResponseSubBlock
    {
        public RfIcReadResponse()
        {
        }

        public RfIcReadResponse(short offset_read, short value, List<ushort> data)
        {
            this.Offset_read = offset_read;
            this.Value = value;
            this.Data = data;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.RfIcReadResponse; }
        }

        public short Offset_read { get; set; }

        public short Value { get; set; }

        public List<ushort> Data { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Rf tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class RfIcWriteRequest : SubBlock
    {
        public RfIcWriteRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.RfIcWriteRequest; }
        }

        public ushort DataLength { get; set; }

        public ushort Identifier { get; set; }

        public short Offset { get; set; }

        public ushort[] Data { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Rf tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class RfIcWriteResponse : ResponseSubBlock
    {
        public RfIcWriteResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.RfIcWriteResponse; }
        }
    }

    /// <summary>
    /// Response sub block of the NTA2 Rf tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class RfInformResponse : ResponseSubBlock
    {
        public RfInformResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.RfInformResponse; }
        }
    }

    /// <summary>
    /// Response sub block of the NTA2 Rf tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class RfStopResponse : ResponseSubBlock
    {
        public RfStopResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.RfStopResponse; }
        }
    }

    /// <summary>
    /// Request sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaRXAfcCalibRequest : TdScdmaSubBlock
    {
        public TdScdmaRXAfcCalibRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXAfcCalibRequest; }
        }

        public TdScdmaRXPoint Point { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaRXAfcCalibResponse : ResponseSubBlock
    {
        public TdScdmaRXAfcCalibResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXAfcCalibResponse; }
        }

        public short FrequencyError { get; set; }

        public List<ushort> Data { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaRXAlignRequest : TdScdmaSubBlock
    {
        public TdScdmaRXAlignRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXAlignRequest; }
        }

        public RFSignalPath RFSignalPath { get; set; }

        public short ExpectedLevel { get; set; }

        public ushort Duration { get; set; }

        public ushort ConfigPattern { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaRXAlignResponse : ResponseSubBlock
    {
        public TdScdmaRXAlignResponse()
        {
        }

        public TdScdmaRXAlignResponse(short status, short info, List<ushort> measurementSamples)
        {
            this.Status = status;
            this.Info = info;
            this.MeasurementSamples = measurementSamples;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXAlignResponse; }
        }

        public List<ushort> MeasurementSamples { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaRXFreqCompCalibRequest : TdScdmaSubBlock
    {
        public TdScdmaRXFreqCompCalibRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXFreqCompCalibRequest; }
        }

        public ushort NumberOfPoints { get; set; }

        public List<TdScdmaRXPoint> Points { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaRXFreqCompCalibResponse : ResponseSubBlock
    {
        public TdScdmaRXFreqCompCalibResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXFreqCompCalibResponse; }
        }

        public List<ushort> Data { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaRXGainCalibRequest : TdScdmaSubBlock
    {
        public TdScdmaRXGainCalibRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXGainCalibRequest; }
        }

        public ushort NumberOfPoints { get; set; }

        public List<TdScdmaRXPoint> Points { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaRXGainCalibResponse : ResponseSubBlock
    {
        public TdScdmaRXGainCalibResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXGainCalibResponse; }
        }

        public List<ushort> Data { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaRXIqRequest : TdScdmaSubBlock
    {
        /// <summary>
        /// Id of the sub block in the NTA RF test server's messages.
        /// </summary>
        public const ushort SUBBLOCK_ID = 0x101B;

        public TdScdmaRXIqRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXIqRequest; }
        }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort TSActivityAsInt16 { get; set; }

        public IQSelect IQSelect { get; set; }

        public short ExpectedLevel { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaRXRssiRequest : TdScdmaSubBlock
    {
        /// <summary>
        /// Id of the sub block in the NTA RF test server's messages.
        /// </summary>
        public const ushort SUBBLOCK_ID = 0x1017;

        public TdScdmaRXRssiRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXRssiRequest; }
        }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort TSActivityAsInt16 { get; set; }

        public IQSelect IQSelect { get; set; }

        public short ExpectedLevel { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaRXRssiResponse : ResponseSubBlock
    {
        public TdScdmaRXRssiResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXRssiResponse; }
        }

        public TdScdmaBand RFBand { get; set; }

        public ushort Channel { get; set; }

        public short RssiTs0 { get; set; }

        public short RssiTs1 { get; set; }

        public short RssiTs2 { get; set; }

        public short RssiTs3 { get; set; }

        public short RssiTs4 { get; set; }

        public short RssiTs5 { get; set; }

        public short RssiTs6 { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaRXSyncRequest : TdScdmaSubBlock
    {
        public TdScdmaRXSyncRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXSyncRequest; }
        }

        public ushort NumberOfPoints { get; set; }

        public ushort Timeout { get; set; }

        public List<TdScdmaRXPoint> Points { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaRXWaitV2Request : TdScdmaSubBlock
    {
        public TdScdmaRXWaitV2Request()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXWaitV2Request; }
        }

        public RFSignalPath RFSignalPath { get; set; }

        public short TriggerLevel { get; set; }

        public ushort TriggerMode { get; set; }

        public ushort Timeout { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaRXWaitV2Response : ResponseSubBlock
    {
        public TdScdmaRXWaitV2Response()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXWaitV2Response; }
        }

        public TdScdmaBand RFBand { get; set; }

        public ushort Channel { get; set; }

        public short RSSIValue { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaTXDacRequest : TdScdmaSubBlock
    {
        public TdScdmaTXDacRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaTXDacRequest; }
        }

        public ushort DataSize { get; set; }

        public ushort TSActivityAsInt16 { get; set; }

        public ushort Modulation { get; set; }

        public ushort ScrambleCode { get; set; }

        public ushort SpreadingFactor { get; set; }

        public ushort SyncUlId { get; set; }

        public ushort[] TS0ControlData { get; set; }

        public ushort[] TS1ControlData { get; set; }

        public ushort[] TS2ControlData { get; set; }

        public ushort[] TS3ControlData { get; set; }

        public ushort[] TS4ControlData { get; set; }

        public ushort[] TS5ControlData { get; set; }

        public ushort[] TS6ControlData { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaTXDacResponse : ResponseSubBlock
    {
        public TdScdmaTXDacResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaTXDacResponse; }
        }

        public TdScdmaBand RFBand { get; set; }

        public ushort Channel { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaTXDbmRequest : TdScdmaSubBlock
    {
        public TdScdmaTXDbmRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaTXDbmRequest; }
        }

        public ushort TSActivityAsInt16 { get; set; }

        public ushort Modulation { get; set; }

        public ushort ScrambleCode { get; set; }

        public ushort SpreadingFactor { get; set; }

        public ushort SyncUlId { get; set; }

        public short Ts0Power { get; set; }

        public short Ts1Power { get; set; }

        public short Ts2Power { get; set; }

        public short Ts3Power { get; set; }

        public short Ts4Power { get; set; }

        public short Ts5Power { get; set; }

        public short Ts6Power { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 TdScdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdScdmaTXDbmResponse : ResponseSubBlock
    {
        public TdScdmaTXDbmResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaTXDbmResponse; }
        }

        public TdScdmaBand RFBand { get; set; }

        public ushort Channel { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Tdscdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class TdscdmaTXAlignResponse : ResponseSubBlock
    {
        public TdscdmaTXAlignResponse()
        {
        }

        public TdscdmaTXAlignResponse(List<ushort> measurementSamples)
        {
            this.MeasurementSamples = measurementSamples;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdscdmaTXAlignResponse; }
        }

        public List<ushort> MeasurementSamples { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXAfcCalibRequest : SubBlock
    {
        public WcdmaRXAfcCalibRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXAfcCalibRequest; }
        }

        public WcdmaRXPoint Point { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXAfcCalibResponse : ResponseSubBlock
    {
        public WcdmaRXAfcCalibResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXAfcCalibResponse; }
        }

        public short FrequencyError { get; set; }

        public short RSSI_dBm { get; set; }

        public List<ushort> Data { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXAlignRequest : SubBlock
    {
        public WcdmaRXAlignRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXAlignRequest; }
        }

        public WcdmaBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public short ExpectedLevel { get; set; }

        public ushort Duration { get; set; }

        public ushort ConfigPattern { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXAlignResponse : ResponseSubBlock
    {
        public WcdmaRXAlignResponse()
        {
        }

        public WcdmaRXAlignResponse(List<ushort> data)
        {
            this.Data = data;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXAlignResponse; }
        }

        public List<ushort> Data { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXBerRequest : SubBlock
    {
        public WcdmaRXBerRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXBerRequest; }
        }

        public WcdmaBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public short ExpectedLevel { get; set; }

        public ushort AmountOfBits { get; set; }

        public ushort Sequence { get; set; }

        public ushort Duration { get; set; }

        public ushort ConfigPattern { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXBerResponse : ResponseSubBlock
    {
        public WcdmaRXBerResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXBerResponse; }
        }

        public WcdmaBand RFBand { get; set; }

        public ushort Channel { get; set; }

        public short Ber { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXFreqCompCalibRequest : SubBlock
    {
        public WcdmaRXFreqCompCalibRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXFreqCompCalibRequest; }
        }

        public ushort NumberOfPoints { get; set; }

        public List<WcdmaRXPoint> Points { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXFreqCompCalibResponse : ResponseSubBlock
    {
        public WcdmaRXFreqCompCalibResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXFreqCompCalibResponse; }
        }

        public List<ushort> Data { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXGainCalibRequest : SubBlock
    {
        public WcdmaRXGainCalibRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXGainCalibRequest; }
        }

        public ushort NumberOfPoints { get; set; }

        public List<WcdmaRXPoint> Points { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXGainCalibResponse : ResponseSubBlock
    {
        public WcdmaRXGainCalibResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXGainCalibResponse; }
        }

        public List<ushort> Data { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXIqRequest : SubBlock
    {
        public WcdmaRXIqRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXIqRequest; }
        }

        public WcdmaBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort Duration { get; set; }

        public IQSelect IQSelect { get; set; }

        public short ExpectedLevel { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXIqResponse : ResponseSubBlock
    {
        public WcdmaRXIqResponse()
        {
        }

        public WcdmaRXIqResponse(WcdmaBand rfBand, ushort channel, IQSelect iqSelect, List<short> iSamples, List<short> qSamples)
        {
            this.RfBand = rfBand;
            this.Channel = channel;
            this.IqSelect = iqSelect;
            this.ISamples = iSamples;
            this.QSamples = qSamples;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXIqResponse; }
        }

        public WcdmaBand RfBand { get; set; }

        public ushort Channel { get; set; }

        public IQSelect IqSelect { get; set; }

        public List<short> ISamples { get; set; }

        public List<short> QSamples { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXRssiRequest : SubBlock
    {
        public WcdmaRXRssiRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXRssiRequest; }
        }

        public WcdmaBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public ushort Duration { get; set; }

        public IQSelect IQSelect { get; set; }

        public short ExpectedLevel { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXRssiResponse : ResponseSubBlock
    {
        public WcdmaRXRssiResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXRssiResponse; }
        }

        public WcdmaBand RFBand { get; set; }

        public ushort Channel { get; set; }

        public short RSSIValue { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXSyncRequest : SubBlock
    {
        public WcdmaRXSyncRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXSyncRequest; }
        }

        public ushort NumberOfPoints { get; set; }

        public ushort Timeout { get; set; }

        public List<WcdmaRXPoint> Points { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXWaitRequest : SubBlock
    {
        public WcdmaRXWaitRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXWaitRequest; }
        }

        public WcdmaBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public short TriggerLevel { get; set; }

        public ushort Timeout { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXWaitV2Request : SubBlock
    {
        public WcdmaRXWaitV2Request()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXWaitV2Request; }
        }

        public WcdmaBand RFBand { get; set; }

        public string Channel { get; set; }

        public RFSignalPath RFSignalPath { get; set; }

        public short TriggerLevel { get; set; }

        public ushort TriggerMode { get; set; }

        public ushort Timeout { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaRXWaitV2Response : ResponseSubBlock
    {
        public WcdmaRXWaitV2Response()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaRXWaitV2Response; }
        }

        public WcdmaBand RFBand { get; set; }

        public ushort Channel { get; set; }

        public short RSSIValue { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaTXAlignRequest : SubBlock
    {
        public WcdmaTXAlignRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaTXAlignRequest; }
        }

        public WcdmaBand RFBand { get; set; }

        public string Channel { get; set; }

        public ushort Duration { get; set; }

        public ushort ConfigPattern { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaTXAlignResponse : ResponseSubBlock
    {
        public WcdmaTXAlignResponse()
        {
        }

        public WcdmaTXAlignResponse(List<ushort> stepIDStatus)
        {
            this.StepIDStatus = stepIDStatus;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaTXAlignResponse; }
        }

        public List<ushort> StepIDStatus { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaTXDacRequest : SubBlock
    {
        public WcdmaTXDacRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaTXDacRequest; }
        }

        public ushort DataSize { get; set; }

        public ushort NumberOfSteps { get; set; }

        public WcdmaBand RFBand { get; set; }

        public string Channel { get; set; }

        public ushort SpreadingFactor { get; set; }

        public ushort StepDuration { get; set; }

        public ushort[] TxControlData { get; set; }
    }

    /// <summary>
    /// Request sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaTXDbmRequest : SubBlock
    {
        public WcdmaTXDbmRequest()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaTXDbmRequest; }
        }

        public ushort NumberOfSteps { get; set; }

        public WcdmaBand RFBand { get; set; }

        public string Channel { get; set; }

        public ushort SpreadingFactor { get; set; }

        public ushort StepDuration { get; set; }

        public ushort[] Power { get; set; }
    }

    /// <summary>
    /// Response sub block of the NTA2 Wcdma tests.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class WcdmaTXDbmResponse : ResponseSubBlock
    {
        public WcdmaTXDbmResponse()
        {
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WcdmaTXDbmResponse; }
        }

        public WcdmaBand RFBand { get; set; }

        public ushort Channel { get; set; }
    }

    /// <summary>
    /// Generic subblock for all requests related to LTE TDD: band and channel.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public abstract class LtetddSubBlock : SubBlock
    {
        [PropertyOrder(1)]
        [Description("Band")]
        public LteBand RFBand { get; set; }

        [PropertyOrder(2)]
        [Description("LTE TDD channel")]
        public string Channel { get; set; }
    }
}
