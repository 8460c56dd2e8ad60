/*
 * Describes a GSM call setup request: band, BCCH channel, call direction, downlink level in Q8
 * dBm, MCC, MNC and IMSI. Values come either from the property setters or from the full
 * constructor, which writes fields directly; no setter checks ranges. Binary serialization writes
 * all seven fields by key in GetObjectData and restores them in the private deserialization
 * constructor, so the keys on both sides must stay identical.
 */
using System;
using Nokia.NtaBlockLibrary.UISupport;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nokia.NtaBlockLibrary
{
    [Serializable] // required for binary serialization for SubBlock transmission
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmCallInitRequest : SubBlock, ISerializable
    {
        public GsmCallInitRequest()
        {
        }

        #region Properties
        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmCallInitRequest; }
        }

        [PropertyOrder(1)]
        [Description("Band")]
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

        /// <summary>
        /// The channel is free text; the listed ranges are only shown to the user and are not
        /// enforced.
        /// </summary>
        [Description("ETSI Channel\r\n" +
            "\n" +
            "GSM 850:  128-251\r\n" +
            "GSM 900:  975-1023 | 0-124\r\n" +
            "GSM1800: 512-885\r\n" +
            "GSM1900: 512-810\r\n"
        )]
        [PropertyOrder(2)]
        public string BcchChannel
        {
            get { return bcchChannel; }
            set { bcchChannel = value; }
        }

        /// <summary>
        /// Uses the nested enum, whose XmlEnum attributes make XML output write 0 or 1 instead of
        /// BS or MS.
        /// </summary>
        [PropertyOrder(3)]
        [Description("Call direction: BS = 0, MS = 1")]
        public CallDurationType CallDirection
        {
            get
            {
                return callDirection;
            }
            set
            {
                callDirection = value;
            }
        }

        /// <summary>
        /// Q8 value: raw / 256 gives dBm, so -15360 stands for -60 dBm.
        /// </summary>
        [Description("Interpreted value = Value (Q8)\r\n" +
            "Unit of measure [dBm]\r\n" +
            "Available Range: [-128.996 ,127.996] dBm\r\n" +
            "Resolution:  1/256 dBm/bit\r\n")]
        [PropertyOrder(4)]
        [System.ComponentModel.TypeConverter(typeof(Q8dBmTypeConverter))]
        public Int16 RxDownlinkLevel
        {
            get { return rxDownlinkLevel; }
            set { rxDownlinkLevel = value; }
        }

        [PropertyOrder(5)]
        [Description("Mobile country code, default = 001")]
        public ushort MCC
        {
            get { return mcc; }
            set { mcc = value; }
        }

        [PropertyOrder(6)]
        [Description("Mobile network code, default = 01")]
        public ushort MNC
        {
            get { return mnc; }
            set { mnc = value; }
        }

        [PropertyOrder(7)]
        [Description("International Mobile Subscriber Identity\r\n" +
            "default = 1000000095")]
        public ulong IMSI
        {
            get
            {
                return imsi;
            }
            set
            {
                imsi = value;
            }
        }
        #endregion

        #region ISerializable Members

        /// <summary>
        /// This public method re-implements ISerializable.GetObjectData because the interface is
        /// listed again. It writes the base state, then each field, with the enums passed as object
        /// values.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("rfBand", rfBand);
            info.AddValue("bcchChannel", bcchChannel);
            info.AddValue("callDirection", callDirection);
            info.AddValue("rxDownlinkLevel", rxDownlinkLevel);
            info.AddValue("mcc", mcc);
            info.AddValue("mnc", mnc);
            info.AddValue("imsi", imsi);
        }

        /// <summary>
        /// Enums are read back with GetValue and a cast, the rest with typed getters. Each key must
        /// exist in the stream or the read fails.
        /// </summary>
        private GsmCallInitRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            rfBand = (GsmBand)info.GetValue("rfBand", typeof(GsmBand));
            bcchChannel = info.GetString("bcchChannel");
            callDirection = (CallDurationType)info.GetValue("callDirection", typeof(CallDurationType));
            rxDownlinkLevel = info.GetInt16("rxDownlinkLevel");
            mcc = info.GetUInt16("mcc");
            mnc = info.GetUInt16("mnc");
            imsi = info.GetUInt64("imsi");
        }

        #endregion

        #region Locals
        /// <summary>
        /// [NonSerialized] only affects field-based serialization; rfBand still travels because
        /// GetObjectData adds it by name.
        /// </summary>
        [NonSerialized]
        private GsmBand rfBand;

        private string bcchChannel;

        private CallDurationType callDirection;

        private Int16 rxDownlinkLevel;

        private ushort mcc;
        private ushort mnc;
        /// <summary>
        /// The default kept when the parameterless constructor creates the request; the full
        /// constructor replaces it.
        /// </summary>
        private ulong imsi = 1000000095;        
        #endregion

        public enum CallDurationType : ushort
        {
            [XmlEnum("0")]
            BS = 0,

            [XmlEnum("1")]
            MS = 1
        }

        /// <summary>
        /// Sets fields directly, skipping the property setters, and checks no argument.
        /// </summary>
        public GsmCallInitRequest(
            GsmBand gsmBand,
            string bcchChannel,
            CallDurationType callDirection, 
            Int16 rxDownlinkLevel,
            ushort mcc, 
            ushort mnc, 
            ulong imsi)
        {
            rfBand = gsmBand;
            this.bcchChannel = bcchChannel;
            this.callDirection = callDirection;
            this.rxDownlinkLevel = rxDownlinkLevel;            
            this.mcc = mcc;
            this.mnc = mnc;
            this.imsi = imsi;
        }
    }
}
