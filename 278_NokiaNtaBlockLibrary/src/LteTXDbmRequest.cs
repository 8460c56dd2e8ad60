/*
 * Describes an LTE TX request that sets a signed Q8 power, in 1/256 dBm steps, for each of ten
 * subframes, along with an activity mask, modulation, bandwidth code and resource-block placement.
 * Neither public argument constructor validates anything. The typed one stores its arguments
 * directly. The string one parses the band with case-insensitive Enum.Parse, then converts
 * activity and modulation through StringConversions, turning an ArgumentException from those two
 * into NtaBlockException. XML serialization uses the public properties, with SFActivity carried as
 * Int16. Binary serialization goes through GetObjectData and the private deserializing
 * constructor, which must agree on key names and types.
 */
namespace Nokia.NtaBlockLibrary
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Security;
    using Nokia.NtaBlockLibrary.UISupport;
    using Nokia.NtaBlockLibrary.Utility;
    using System.ComponentModel;       // For UI Support
    using System.Windows.Forms;        // For UI Support
    using System.Drawing.Design;       // For UI Support
    using System.Drawing;              // For UI Support

    /// <summary>
    /// LteTXDbmRequest provides the LTE TX power settings in dBm for each time-slot.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteTXDbmRequest : LteSubBlock, ISerializable
    {
        [NonSerialized]
        private UInt16 dataSize;
        private LteModulation modulation;
        private UInt16 resourceBlocks;
        private UInt16 resourceBlockStartIndex;
        /// <summary>
        /// Cyclic Prefix, 0 normal, 1 extended
        /// </summary>
        private UInt16 cyclicPrefix;
        /// <summary>
        /// Holds Q8 fixed-point power per subframe, where the value divided by 256 gives dBm. For
        /// example, 5120 is 20 dBm, -256 is -1 dBm, and the Int16 limits give -128 to about 127.996
        /// dBm.
        /// </summary>
        private Int16 sf0Power;
        private Int16 sf1Power;
        private Int16 sf2Power;
        private Int16 sf3Power;
        private Int16 sf4Power;
        private Int16 sf5Power;
        private Int16 sf6Power;
        private Int16 sf7Power;
        private Int16 sf8Power;
        private Int16 sf9Power;
        /// <summary>
        /// Carries the per-subframe activity bit mask. It is serialized under "sFActivity" in
        /// binary form and as SFActivityAsInt16 in XML.
        /// </summary>
        private LteSubFrames sFActivity;
        /// <summary>
        /// Stored as Int16 although both constructors take UInt16. The cast keeps codes 0–5 as they
        /// are, while an input above 32767, such as 40000, wraps to -25536.
        /// </summary>
        private Int16 bandwidth;
        /// <summary>
        /// No constructor sets it, so it changes only through the property or by deserialization.
        /// </summary>
        private RFSignalPath rfSignalPath;

        /// <summary>
        /// Leaves every field at its default so that properties can be filled one at a time.
        /// </summary>
        public LteTXDbmRequest()
        {
        }

        private LteTXDbmRequest(LteBand rfBand, String channel)
            : base(rfBand, channel)
        {
        }

        /// <summary>
        /// Constructor with all information available.
        /// </summary>
        public LteTXDbmRequest(
            LteBand rfBand,
            String channel,
            LteSubFrames sFActivity,
            LteModulation modulation,
            UInt16 bandwidth,
            UInt16 resourceBlocks,
            UInt16 resourceBlockIndex,
            UInt16 cyclicPrefix,
            Int16 sf0Power,
            Int16 sf1Power,
            Int16 sf2Power,
            Int16 sf3Power,
            Int16 sf4Power,
            Int16 sf5Power,
            Int16 sf6Power,
            Int16 sf7Power,
            Int16 sf8Power,
            Int16 sf9Power)
            : base(rfBand, channel)
        {
            // Arguments are stored without range checks, so ResourceBlocks outside 1–50 or a
            // bandwidth code above 5 is accepted.
            this.SFActivity = sFActivity;
            this.Modulation = modulation;
            // Converts the unsigned argument to the signed field; see the field note for values
            // above 32767.
            this.Bandwidth = (Int16)bandwidth;
            this.ResourceBlocks = resourceBlocks;
            this.ResourceBlockStartIndex = resourceBlockIndex;
            this.CyclicPrefix = cyclicPrefix;
            // Powers are kept in raw Q8 form, with no conversion from dBm here. For example, 2560
            // means 10 dBm.
            this.Sf0Power = sf0Power;
            this.Sf1Power = sf1Power;
            this.Sf2Power = sf2Power;
            this.Sf3Power = sf3Power;
            this.Sf4Power = sf4Power;
            this.Sf5Power = sf5Power;
            this.Sf6Power = sf6Power;
            this.Sf7Power = sf7Power;
            this.Sf8Power = sf8Power;
            this.Sf9Power = sf9Power;
        }

        /// <summary>
        /// Constructor from Excel. Uses strings instead of enums.
        /// </summary>
        public LteTXDbmRequest(
            string band,
            String channel,
            String strSFActivity,
            string strModulation,
            UInt16 bandwidth,
            UInt16 resourceBlocks,
            UInt16 resourceBlockIndex,
            UInt16 cyclicPrefix,
            Int16 sf0Power,
            Int16 sf1Power,
            Int16 sf2Power,
            Int16 sf3Power,
            Int16 sf4Power,
            Int16 sf5Power,
            Int16 sf6Power,
            Int16 sf7Power,
            Int16 sf8Power,
            Int16 sf9Power)
            : base((LteBand)Enum.Parse(typeof(LteBand), band, true), channel)
        {
            // Band parsing already happened in the base call. A bad band raises ArgumentException
            // there, unwrapped, before this body runs.
            LteSubFrames sfa;
            // Activity is converted before modulation, so when both strings are invalid the
            // activity failure is reported.
            try { sfa = StringConversions.ConvertToLteSubFrames(strSFActivity); }
            catch (ArgumentException exp) { throw new NtaBlockException("String conversion failure", exp); }
            this.SFActivity = sfa;

            LteModulation mod;
            // Only an ArgumentException is wrapped, with the original kept as the inner exception.
            // Other exceptions propagate as they are.
            try { mod = StringConversions.ConvertToLteModulation(strModulation); }
            catch (ArgumentException exp) { throw new NtaBlockException("String conversion failure", exp); }
            this.Modulation = mod;

            // Applies the same unchecked UInt16-to-Int16 cast as the typed constructor.
            this.Bandwidth = (Int16)bandwidth;
            this.ResourceBlocks = resourceBlocks;
            this.ResourceBlockStartIndex = resourceBlockIndex;
            this.CyclicPrefix = cyclicPrefix;
            this.Sf0Power = sf0Power;
            this.Sf1Power = sf1Power;
            this.Sf2Power = sf2Power;
            this.Sf3Power = sf3Power;
            this.Sf4Power = sf4Power;
            this.Sf5Power = sf5Power;
            this.Sf6Power = sf6Power;
            this.Sf7Power = sf7Power;
            this.Sf8Power = sf8Power;
            this.Sf9Power = sf9Power;
        }

        /// <summary>
        /// Returns a fixed identifier for this request kind on every call, with no setter or field.
        /// </summary>
        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LteTXDbmRequest; }
        }

        [PropertyOrder(3)]
        [Description("RF Signal Path\r\n\n0: MainPath\r\n1: DiversityPath")]
        public RFSignalPath RFSignalPath
        {
            get { return this.rfSignalPath; }
            set { this.rfSignalPath = value; }
        }

        /// <summary>
        /// Activity in each time-slot as a mask representing all time-slots.
        /// </summary>
        [PropertyOrder(4)]
        [Description("Activity bit mask for each time-slots\r\n\nIf activity = 0 then no activity should be made for this frame but response will still be received.")]
        [XmlIgnore]
        [Editor(typeof(FlagEnumUIEditor), typeof(UITypeEditor))]
        public LteSubFrames SFActivity
        {
            // XmlIgnore keeps this enum out of XML, where SFActivityAsInt16 carries it instead.
            // The flag editor lets the designer toggle individual subframe bits.
            get { return this.sFActivity; }
            set { this.sFActivity = value; }
        }

        /// <summary>
        /// Helper method used for XML serialization/parsing.
        /// </summary>
        [XmlElement("SFActivity")]
        [Browsable(false)]
        public Int16 SFActivityAsInt16
        {
            // The double cast preserves the bit pattern. Masks up to 32767 are unchanged, and
            // 32768 becomes -32768 on write and 32768 again on read, in the default unchecked
            // context.
            get { return (Int16)(ushort)this.sFActivity; }
            set { this.sFActivity = (LteSubFrames)(ushort)value; }
        }

        /// <summary>
        /// Bandwidth.
        /// </summary>
        /// <remarks>
        /// 0 = 1.4 MHz
        /// 1 = 3 MHz
        /// 2 = 5 MHz
        /// 3 = 10 MHz
        /// 4 = 15 MHz
        /// 5 =  = 20 MHz
        /// </remarks>
        [Description("Bandwidth\r\n\n0 = 1.4 MHz\r\n1 = 3 MHz\r\n2 = 5 MHz\r\n3 = 10 MHz\r\n4 = 15 MHz\r\n5 =  = 20 MHz")]
        [PropertyOrder(5)]
        public Int16 Bandwidth
        {
            // Signed here, unlike the UInt16 bandwidth of the DAC request, and not range-checked.
            set { this.bandwidth = value; }
            get { return this.bandwidth; }
        }

        /// <summary>
        /// Number of resource blocks.
        /// </summary>
        /// <remarks>
        /// 1-50
        /// </remarks>
        [Description("Number of resource blocks used\r\n\n")]
        [PropertyOrder(6)]
        public UInt16 ResourceBlocks
        {
            // The 1–50 range in the remarks is not enforced; any UInt16 is stored.
            set { this.resourceBlocks = value; }
            get{ return this.resourceBlocks; }
        }

        /// <summary>
        /// Start number of resource blocks.
        /// </summary>
        [PropertyOrder(7)]
        [Description("Start number of the resource blocks")]
        public UInt16 ResourceBlockStartIndex
        {
            set { this.resourceBlockStartIndex = value; }
            get { return this.resourceBlockStartIndex; }
        }

        /// <summary>
        /// Cyclic prefix.
        /// </summary>
        [PropertyOrder(8)]
        [Description("Cyclic Prefix\r\n\n0 = Normal length\r\n1 = Extended length\r\n")]
        public UInt16 CyclicPrefix
        {
            set { this.cyclicPrefix = value; }
            get{ return this.cyclicPrefix; }
        }

        /// <summary>
        /// Modulation.
        /// </summary>
        [PropertyOrder(9)]
        [Description("Modulation Type")]
        public LteModulation Modulation
        {
            set { this.modulation = value; }
            get{ return this.modulation; }
        }

        /// <summary>
        /// Time-slot #0 power.
        /// </summary>
        /// <remarks>
        /// Q8
        /// Available Range: -128 to 127.996 dBm
        /// Resolution: 1/256 dBm/bit
        /// Interpreted Value: Power_dBm = Power (Q8)
        /// </remarks>
        [PropertyOrder(10)]
        [Description("Time-slot #0 power dBm\r\n\nInterpreted value = value (Q8)\r\nAvailable Range: [-128, 127.996] dBm\r\nResolution: 1/256 dBm/bit")]
        [TypeConverter(typeof(Q8dBmTypeConverter))]
        public Int16 Sf0Power
        {
            // Stores the raw Q8 value. The Sf1Power to Sf9Power setters below behave the same way
            // and accept the full Int16 range.
            set { this.sf0Power = value; }
            get { return this.sf0Power; }
        }

        /// <summary>
        /// Time-slot #1 power.
        /// </summary>
        /// <remarks>
        /// Q8
        /// Available Range: -128 to 127.996 dBm
        /// Resolution: 1/256 dBm/bit
        /// Interpreted Value: Power_dBm = Power (Q8)
        /// </remarks>
        [PropertyOrder(11)]
        [Description("Time-slot #1 power dBm\r\n\nInterpreted value = value (Q8)\r\nAvailable Range: [-128, 127.996] dBm\r\nResolution: 1/256 dBm/bit")]
        [TypeConverter(typeof(Q8dBmTypeConverter))]
        public Int16 Sf1Power
        {
            set { this.sf1Power = value; }
            get{ return this.sf1Power; }
        }

        /// <summary>
        /// Time-slot #2 power.
        /// </summary>
        /// <remarks>
        /// Q8
        /// Available Range: -128 to 127.996 dBm
        /// Resolution: 1/256 dBm/bit
        /// Interpreted Value: Power_dBm = Power (Q8)
        /// </remarks>
        [PropertyOrder(12)]
        [Description("Time-slot #2 power dBm\r\n\nInterpreted value = value (Q8)\r\nAvailable Range: [-128, 127.996] dBm\r\nResolution: 1/256 dBm/bit")]
        [TypeConverter(typeof(Q8dBmTypeConverter))]
        public Int16 Sf2Power
        {
            set { this.sf2Power = value; }
            get{ return this.sf2Power; }
        }

        /// <summary>
        /// Time-slot #3 power.
        /// </summary>
        /// <remarks>
        /// Q8
        /// Available Range: -128 to 127.996 dBm
        /// Resolution: 1/256 dBm/bit
        /// Interpreted Value: Power_dBm = Power (Q8)
        /// </remarks>
        [PropertyOrder(13)]
        [Description("Time-slot #3 power dBm\r\n\nInterpreted value = value (Q8)\r\nAvailable Range: [-128, 127.996] dBm\r\nResolution: 1/256 dBm/bit")]
        [TypeConverter(typeof(Q8dBmTypeConverter))]
        public Int16 Sf3Power
        {
            set { this.sf3Power = value; }
            get{ return this.sf3Power; }
        }

        /// <summary>
        /// Time-slot #4 power.
        /// </summary>
        /// <remarks>
        /// Q8
        /// Available Range: -128 to 127.996 dBm
        /// Resolution: 1/256 dBm/bit
        /// Interpreted Value: Power_dBm = Power (Q8)
        /// </remarks>
        [PropertyOrder(14)]
        [Description("Time-slot #4 power dBm\r\n\nInterpreted value = value (Q8)\r\nAvailable Range: [-128, 127.996] dBm\r\nResolution: 1/256 dBm/bit")]
        [TypeConverter(typeof(Q8dBmTypeConverter))]
        public Int16 Sf4Power
        {
            set { this.sf4Power = value; }
            get{ return this.sf4Power; }
        }

        /// <summary>
        /// Time-slot #5 power.
        /// </summary>
        /// <remarks>
        /// Q8
        /// Available Range: -128 to 127.996 dBm
        /// Resolution: 1/256 dBm/bit
        /// Interpreted Value: Power_dBm = Power (Q8)
        /// </remarks>
        [PropertyOrder(15)]
        [Description("Time-slot #5 power dBm\r\n\nInterpreted value = value (Q8)\r\nAvailable Range: [-128, 127.996] dBm\r\nResolution: 1/256 dBm/bit")]
        [TypeConverter(typeof(Q8dBmTypeConverter))]
        public Int16 Sf5Power
        {
            set { this.sf5Power = value; }
            get{ return this.sf5Power; }
        }

        /// <summary>
        /// Time-slot #6 power.
        /// </summary>
        /// <remarks>
        /// Q8
        /// Available Range: -128 to 127.996 dBm
        /// Resolution: 1/256 dBm/bit
        /// Interpreted Value: Power_dBm = Power (Q8)
        /// </remarks>
        [PropertyOrder(16)]
        [Description("Time-slot #6 power dBm\r\n\nInterpreted value = value (Q8)\r\nAvailable Range: [-128, 127.996] dBm\r\nResolution: 1/256 dBm/bit")]
        [TypeConverter(typeof(Q8dBmTypeConverter))]
        public Int16 Sf6Power
        {
            set { this.sf6Power = value; }
            get{ return this.sf6Power; }
        }

        /// <summary>
        /// Time-slot #7 power.
        /// </summary>
        /// <remarks>
        /// Q8
        /// Available Range: -128 to 127.996 dBm
        /// Resolution: 1/256 dBm/bit
        /// Interpreted Value: Power_dBm = Power (Q8)
        /// </remarks>
        [PropertyOrder(17)]
        [Description("Time-slot #7 power dBm\r\n\nInterpreted value = value (Q8)\r\nAvailable Range: [-128, 127.996] dBm\r\nResolution: 1/256 dBm/bit")]
        [TypeConverter(typeof(Q8dBmTypeConverter))]
        public Int16 Sf7Power
        {
            set { this.sf7Power = value; }
            get{ return this.sf7Power; }
        }

        /// <summary>
        /// Time-slot #8 power.
        /// </summary>
        /// <remarks>
        /// Q8
        /// Available Range: -128 to 127.996 dBm
        /// Resolution: 1/256 dBm/bit
        /// Interpreted Value: Power_dBm = Power (Q8)
        /// </remarks>
        [PropertyOrder(18)]
        [Description("Time-slot #8 power dBm\r\n\nInterpreted value = value (Q8)\r\nAvailable Range: [-128, 127.996] dBm\r\nResolution: 1/256 dBm/bit")]
        [TypeConverter(typeof(Q8dBmTypeConverter))]
        public Int16 Sf8Power
        {
            set { this.sf8Power = value; }
            get{ return this.sf8Power; }
        }

        /// <summary>
        /// Time-slot #9 power.
        /// </summary>
        /// <remarks>
        /// Q8
        /// Available Range: -128 to 127.996 dBm
        /// Resolution: 1/256 dBm/bit
        /// Interpreted Value: Power_dBm = Power (Q8)
        /// </remarks>
        [PropertyOrder(19)]
        [Description("Time-slot #9 power dBm\r\n\nInterpreted value = value (Q8)\r\nAvailable Range: [-128, 127.996] dBm\r\nResolution: 1/256 dBm/bit")]
        [TypeConverter(typeof(Q8dBmTypeConverter))]
        public Int16 Sf9Power
        {
            set { this.sf9Power = value; }
            get{ return this.sf9Power; }
        }

        #region ISerializable Members

        /// <summary>
        /// Declared with new and reached through the relisted ISerializable, this is the method the
        /// formatter calls. It stores base state first, then every field under its own name.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("dataSize", dataSize);
            info.AddValue("modulation", modulation);
            info.AddValue("resourceBlocks", resourceBlocks);
            info.AddValue("resourceBlockStartIndex", resourceBlockStartIndex);
            info.AddValue("cyclicPrefix", cyclicPrefix);
            // Each power is written as Int16 and must be read back with GetInt16.
            info.AddValue("sf0Power", sf0Power);
            info.AddValue("sf1Power", sf1Power);
            info.AddValue("sf2Power", sf2Power);
            info.AddValue("sf3Power", sf3Power);
            info.AddValue("sf4Power", sf4Power);
            info.AddValue("sf5Power", sf5Power);
            info.AddValue("sf6Power", sf6Power);
            info.AddValue("sf7Power", sf7Power);
            info.AddValue("sf8Power", sf8Power);
            info.AddValue("sf9Power", sf9Power);
            // Written as its enum type and read back with GetValue and a cast.
            info.AddValue("sFActivity", sFActivity);
            // Written as Int16 and read with GetInt16, so changing the field type means changing
            // both sides.
            info.AddValue("bandwidth", bandwidth);
            info.AddValue("rfSignalPath", rfSignalPath);
        }

        /// <summary>
        /// The formatter finds this private constructor by signature. It restores base state first,
        /// then assigns the fields directly by the keys GetObjectData used. A missing key makes
        /// SerializationInfo throw.
        /// </summary>
        private LteTXDbmRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            dataSize = info.GetUInt16("dataSize");
            modulation = (LteModulation)info.GetValue("modulation", typeof(LteModulation));
            resourceBlocks = info.GetUInt16("resourceBlocks");
            resourceBlockStartIndex = info.GetUInt16("resourceBlockStartIndex");
            cyclicPrefix = info.GetUInt16("cyclicPrefix");
            // GetInt16 matches the Int16 written for each subframe power.
            sf0Power = info.GetInt16("sf0Power");
            sf1Power = info.GetInt16("sf1Power");
            sf2Power = info.GetInt16("sf2Power");
            sf3Power = info.GetInt16("sf3Power");
            sf4Power = info.GetInt16("sf4Power");
            sf5Power = info.GetInt16("sf5Power");
            sf6Power = info.GetInt16("sf6Power");
            sf7Power = info.GetInt16("sf7Power");
            sf8Power = info.GetInt16("sf8Power");
            sf9Power = info.GetInt16("sf9Power");
            sFActivity = (LteSubFrames)info.GetValue("sFActivity", typeof(LteSubFrames));
            bandwidth = info.GetInt16("bandwidth");
            // Lookups are by name, so this order need not match the write order, only the keys.
            rfSignalPath = (RFSignalPath)info.GetValue("rfSignalPath", typeof(RFSignalPath));
        }

        #endregion
    }
}
