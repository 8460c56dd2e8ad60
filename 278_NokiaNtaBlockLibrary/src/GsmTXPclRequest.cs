/*
 * Describes a GSM TX request that sets, per frame, which of the eight time slots are active, their
 * modulation and burst length, the test data pattern, and a power control level for each slot.
 * Values arrive through either a typed constructor or a string-parsing one and can be edited in a
 * property grid. They are written to XML with TSActivity as a plain number, and are stored by
 * GetObjectData and restored by the private constructor under twelve matching keys.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using Nokia.NtaBlockLibrary.UISupport;
using System.Drawing.Design;
using System.Xml;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Nokia.NtaBlockLibrary.Utility;
#endregion
namespace Nokia.NtaBlockLibrary
{
    [TypeConverter(typeof(PropertySorter))]
    [Serializable]
    public sealed class GsmTXPclRequest : GsmSubBlock, ISerializable
    {


        /// <summary>
        /// Despite NonSerialized, tSActivity is written and read explicitly by the ISerializable
        /// members below, so it is still kept in binary serialization.
        /// </summary>
        [NonSerialized]
        private GsmTimeSlots tSActivity;
        /// <summary>
        /// Both are bit masks with bit 0 for TS0 through bit 7 for TS7, as their property
        /// descriptions state.
        /// </summary>
        private ushort modulation;
        private ushort burstLength;
        private GsmTxDataTypes dataType;
        /// <summary>
        /// One power control level per time slot, index 0 to 7. These fields are independent of
        /// TSActivity and keep their values even for inactive slots.
        /// </summary>
        private ushort tS_0_PCL;
        private ushort tS_1_PCL;
        private ushort tS_2_PCL;
        private ushort tS_3_PCL;
        private ushort tS_4_PCL;
        private ushort tS_5_PCL;
        private ushort tS_6_PCL;
        private ushort tS_7_PCL;

        /// <summary>
        /// Leaves every field at its default: activity mask 0, all slots GMSK, normal bursts and
        /// PCL 0.
        /// </summary>
        public GsmTXPclRequest()
        {
        }
        private GsmTXPclRequest(GsmBand rfBand, string channel)
            :
            base(rfBand, channel)
        {
        }
        /// <summary>
        /// Every argument is assigned through its property setter; none of these setters checks a
        /// range, so any ushort is stored as given.
        /// </summary>
        public GsmTXPclRequest(GsmBand rfBand, string channel, GsmTxDataTypes dataType, GsmTimeSlots tSActivity, ushort modulation,
            ushort tS_0_PCL, ushort tS_1_PCL, ushort tS_2_PCL,
            ushort tS_3_PCL, ushort tS_4_PCL, ushort tS_5_PCL, ushort tS_6_PCL,
            ushort tS_7_PCL, ushort burstLength)
            :
            base(rfBand, channel)
        {
            this.DataType = dataType;
            this.BurstLength = burstLength;
            this.TSActivity = tSActivity;
            this.Modulation = modulation;
            this.TS_0_PCL = tS_0_PCL;
            this.TS_1_PCL = tS_1_PCL;
            this.TS_2_PCL = tS_2_PCL;
            this.TS_3_PCL = tS_3_PCL;
            this.TS_4_PCL = tS_4_PCL;
            this.TS_5_PCL = tS_5_PCL;
            this.TS_6_PCL = tS_6_PCL;
            this.TS_7_PCL = tS_7_PCL;
        }
        /// <summary>
        /// Parses the time slot mask and modulation from strings, and passes the band to the base
        /// constructor as text. Modulation is parsed first, so a bad modulation string throws
        /// before the time slot string is examined. BurstLength is not taken here, so it stays 0.
        /// </summary>
        public GsmTXPclRequest(string rfBand, string channel, GsmTxDataTypes dataType, string strTSActivity, string strModulation,
           ushort tS_0_PCL, ushort tS_1_PCL, ushort tS_2_PCL,
           ushort tS_3_PCL, ushort tS_4_PCL, ushort tS_5_PCL, ushort tS_6_PCL,
           ushort tS_7_PCL)
            :
            base(rfBand, channel)
        {
            try
            {
                // Convert.ToUInt16 accepts decimal text only, such as "5" for 8PSK on TS0 and TS2.
                // "0x05" throws FormatException and "70000" throws OverflowException, and both are
                // rewrapped as NtaBlockException with the original as the inner exception.
                this.Modulation = Convert.ToUInt16(strModulation);
            }
            catch (Exception exception) when (exception is ArgumentException || exception is FormatException || exception is OverflowException)
            {
                throw new NtaBlockException("String conversion failure", exception);
            }
            try
            {
                // Only ArgumentException from the time slot conversion is wrapped; any other
                // exception type it raises passes through unchanged.
                this.TSActivity = Utility.StringConversions.ConvertToGsmTimeSlots(strTSActivity);
            }
            catch (ArgumentException exception)
            {
                throw new NtaBlockException("String conversion failure", exception);
            }
            this.DataType = dataType;
            this.TS_0_PCL = tS_0_PCL;
            this.TS_1_PCL = tS_1_PCL;
            this.TS_2_PCL = tS_2_PCL;
            this.TS_3_PCL = tS_3_PCL;
            this.TS_4_PCL = tS_4_PCL;
            this.TS_5_PCL = tS_5_PCL;
            this.TS_6_PCL = tS_6_PCL;
            this.TS_7_PCL = tS_7_PCL;
        }
        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmTXPclRequest; }
        }


        /// <summary>
        /// Activity in each time-slot as a mask representing all time-slots
        /// <br></br>
        /// <br></br>If activity = 0 then no activity should be made for this frame but response will still be received
        /// </summary>
        [Description("Activity in each time-slot as a mask representing all time-slots\r\n\n" +
            "If activity = 0 then no activity should be made for this frame " +
            "but response will still be received")]
        [PropertyOrder(3)]
        [XmlIgnore]
        [Editor(typeof(FlagEnumUIEditor), typeof(UITypeEditor))]
        public GsmTimeSlots TSActivity
        {
            get { return tSActivity; }
            set { tSActivity = value; }
        }
        /// <summary>
        /// Hidden from the grid, this exposes the mask as a number so XmlSerializer writes it under
        /// the element name TSActivity, since the enum property is XmlIgnore. Reading XML sets the
        /// same field back through the cast.
        /// </summary>
        [Browsable(false)]
        [XmlElement("TSActivity")]
        public Int16 TSActivityAsInt16
        {
            get { return (Int16)tSActivity; }
            set { tSActivity = (GsmTimeSlots)value; }
        }
        /// <summary>
        /// Time-slot modulation as a mask representing all time-slots.
        /// <br></br>
        /// <br></br>
        /// Modulation bit mask for each time-slot (0=GMSK, 1=8PSK) bit 0 = TS0, …, bit 7 = TS7.
        /// </summary>
        [PropertyOrder(4)]
        [Description("Time-slot modulation as a mask representing " +
            "all time-slots.\r\n\n"
            + "Modulation bit mask for each time-slot (0=GMSK, 1=8PSK) bit 0 = TS0, …, bit 7 = TS7."), Editor(typeof(EnumPropertyUiEditor), typeof(UITypeEditor))]
        public ushort Modulation
        {
            // Bit n stands for slot n: a value of 0x81 sets TS0 and TS7 to 8PSK and leaves the
            // other six slots on GMSK.
            get { return modulation; }
            set { modulation = value; }
        }
        /// <summary>
        /// Burst length for each time slot.<br></br>
        /// <br></br>
        /// (0=normal burst, 1=access burst (RACH)), bit 0 = TS0, …, bit 7 = TS7
        /// </summary>
        [PropertyOrder(5)]
        [Description("Burst length for each time slot.\r\n\n" +
           "(0=normal burst, 1=access burst (RACH)), bit 0 = TS0, …, bit 7 = TS7")]
        [Editor(typeof(EnumPropertyUiEditor), typeof(UITypeEditor))]
        public ushort BurstLength
        {
            // Uses the same bit layout as Modulation: 0x02 makes only TS1 an access burst and
            // leaves the rest as normal bursts.
            get { return burstLength; }
            set { burstLength = value; }
        }
        [Description("Data types\r\n\n" +
                       "TEST_ALL_0 : '0' bits, no TSC" +
                       "\r\nTEST_ALL_1 : '1' bits, no TSC" +
                       "\r\nTEST_PSEUDO : Pseudo random, TSC 0" +
                       "\r\nTEST_STATIC : Static data, TSC 0" +
                       "\r\nTEST_DUMMY : GSM SPEC DUMMY burst, special TSC" +
                       "\r\n\n" +
                       "TSC = Traning Sequence")]
        [PropertyOrder(6)]
        public GsmTxDataTypes DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
        /// <summary>
        /// PCL Value in Slot#0
        /// </summary>
        [PropertyOrder(7)]
        [Description("PCL Value in Slot#0")]
        public ushort TS_0_PCL
        {
            get { return tS_0_PCL; }
            set { tS_0_PCL = value; }
        }
        /// <summary>
        ///PCL Value in Slot#1
        /// </summary>
        [Description("PCL Value in Slot#1")]
        [PropertyOrder(8)]
        public ushort TS_1_PCL
        {
            get { return tS_1_PCL; }
            set { tS_1_PCL = value; }
        }
        /// <summary>
        /// PCL Value in Slot#2	
        /// </summary>
        [PropertyOrder(9)]
        [Description("PCL Value in Slot#2")]
        public ushort TS_2_PCL
        {
            get { return tS_2_PCL; }
            set { tS_2_PCL = value; }
        }
        /// <summary>
        /// PCL Value in Slot#3	
        /// </summary>
        [Description("PCL Value in Slot#3")]
        [PropertyOrder(10)]
        public ushort TS_3_PCL
        {
            get { return tS_3_PCL; }
            set { tS_3_PCL = value; }
        }
        /// <summary>
		/// PCL Value in Slot#4
		/// </summary>
        [Description("PCL Value in Slot#4")]
        [PropertyOrder(11)]
        public ushort TS_4_PCL
        {
            get { return tS_4_PCL; }
            set { tS_4_PCL = value; }
        }
        /// <summary>
        /// PCL Value in Slot#5	
        /// </summary>
        [PropertyOrder(12)]
        [Description("PCL Value in Slot#5")]
        public ushort TS_5_PCL
        {
            get { return tS_5_PCL; }
            set { tS_5_PCL = value; }
        }
        /// <summary>
        /// PCL Value in Slot#6	
        /// </summary>
        [Description("PCL Value in Slot#6")]
        [PropertyOrder(13)]
        public ushort TS_6_PCL
        {
            get { return tS_6_PCL; }
            set { tS_6_PCL = value; }
        }
        /// <summary>
		/// PCL Value in Slot#7
		/// </summary>
        [PropertyOrder(14)]
        [Description("PCL Value in Slot#7")]
        public ushort TS_7_PCL
        {
            get { return tS_7_PCL; }
            set { tS_7_PCL = value; }
        }

        #region ISerializable Members

        /// <summary>
        /// Hides the base method with new. Because the class lists ISerializable itself, the
        /// formatter calls this version, which writes inherited state through the base call before
        /// the twelve fields of this class. Any field added here needs a key in both this method
        /// and the private constructor.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("tSActivity", tSActivity);
            info.AddValue("modulation", modulation);
            info.AddValue("burstLength", burstLength);
            info.AddValue("dataType", dataType);
            info.AddValue("tS_0_PCL", tS_0_PCL);
            info.AddValue("tS_1_PCL", tS_1_PCL);
            info.AddValue("tS_2_PCL", tS_2_PCL);
            info.AddValue("tS_3_PCL", tS_3_PCL);
            info.AddValue("tS_4_PCL", tS_4_PCL);
            info.AddValue("tS_5_PCL", tS_5_PCL);
            info.AddValue("tS_6_PCL", tS_6_PCL);
            info.AddValue("tS_7_PCL", tS_7_PCL);
        }

        /// <summary>
        /// Values are read by key, so the order of these calls need not match the AddValue order,
        /// but every key must be present or GetValue throws SerializationException.
        /// </summary>
        private GsmTXPclRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Enums are boxed by AddValue, so they come back through GetValue with an explicit
            // type and a cast, while the ushort fields use GetUInt16.
            tSActivity = (GsmTimeSlots)info.GetValue("tSActivity", typeof(GsmTimeSlots));
            modulation = info.GetUInt16("modulation");
            burstLength = info.GetUInt16("burstLength");
            dataType = (GsmTxDataTypes)info.GetValue("dataType", typeof(GsmTxDataTypes));
            tS_0_PCL = info.GetUInt16("tS_0_PCL");
            tS_1_PCL = info.GetUInt16("tS_1_PCL");
            tS_2_PCL = info.GetUInt16("tS_2_PCL");
            tS_3_PCL = info.GetUInt16("tS_3_PCL");
            tS_4_PCL = info.GetUInt16("tS_4_PCL");
            tS_5_PCL = info.GetUInt16("tS_5_PCL");
            tS_6_PCL = info.GetUInt16("tS_6_PCL");
            tS_7_PCL = info.GetUInt16("tS_7_PCL");
        }

        #endregion
    }
}
