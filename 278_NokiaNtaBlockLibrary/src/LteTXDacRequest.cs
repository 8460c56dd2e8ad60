/*
 * Describes an LTE TX request that gives each of ten subframes a raw DAC control-code array, along
 * with an activity mask, modulation, bandwidth code and resource-block placement. Two constructors
 * build it, one from typed enums and one from strings. The string constructor parses the band with
 * case-insensitive Enum.Parse and converts activity and modulation through StringConversions,
 * rewrapping an ArgumentException from those two as NtaBlockException. Both constructors enforce
 * the same rule before storing the arrays: DataSize must be 1 (16-bit) or 2 (32-bit), and every
 * SF_n_DAC array must hold exactly DataSize words. XML serialization uses the public properties,
 * with SFActivity carried as Int16. Binary serialization goes through GetObjectData and the
 * private deserializing constructor, which must agree on key names and types.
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
    /// LteTXDacRequest.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LteTXDacRequest : LteSubBlock, ISerializable
    {
        /// <summary>
        /// NonSerialized affects only default field-by-field serialization. Because this class
        /// implements ISerializable, GetObjectData still writes sFActivity explicitly, while
        /// XmlSerializer skips the SFActivity property and uses SFActivityAsInt16 instead.
        /// </summary>
        [NonSerialized]
        private LteSubFrames sFActivity;
        private LteModulation modulation;
        /// <summary>
        /// The value 1 means each DAC entry is one 16-bit word and 2 means two words (32 bits).
        /// Only the two argument-taking constructors check it.
        /// </summary>
        private UInt16 dataSize;
        /// <summary>
        /// Holds a bandwidth code in the 0–5 range listed in the property remarks. Only the
        /// string-based constructor assigns it.
        /// </summary>
        private UInt16 bandwidth;
        private UInt16 resourceBlocks;
        private UInt16 resourceBlockStartIndex;
        private UInt16 cyclicPrefix;
        /// <summary>
        /// There is one control-code array per subframe, from sF_0_DAC to sF_9_DAC. The
        /// constructors require each length to equal dataSize, but the property setters assign
        /// without checking again.
        /// </summary>
        private UInt16[] sF_0_DAC;
        private UInt16[] sF_1_DAC;
        private UInt16[] sF_2_DAC;
        private UInt16[] sF_3_DAC;
        private UInt16[] sF_4_DAC;
        private UInt16[] sF_5_DAC;
        private UInt16[] sF_6_DAC;
        private UInt16[] sF_7_DAC;
        private UInt16[] sF_8_DAC;
        private UInt16[] sF_9_DAC;
        /// <summary>
        /// No constructor takes this value, so it changes only through the RFSignalPath property or
        /// by deserialization, and otherwise keeps its default.
        /// </summary>
        private RFSignalPath rfSignalPath;
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public LteTXDacRequest()
        {
        }

        /// <summary>
        /// Constructor providing band, channel parameter values.
        /// </summary>
        private LteTXDacRequest(LteBand band, String channel)
            : base(band, channel)
        {
        }

        /// <summary>
        /// Constructor with all information.
        /// </summary>
        public LteTXDacRequest(
            LteBand band, 
            String channel, 
            LteSubFrames sFActivity,
            UInt16 resourceBlocks,
            UInt16 resourceBlockIndex,
            UInt16 cyclicPrefix,
            LteModulation modulation,
            UInt16 dataSize,
            UInt16[] sF_0_DAC,
            UInt16[] sF_1_DAC,
            UInt16[] sF_2_DAC,
            UInt16[] sF_3_DAC,
            UInt16[] sF_4_DAC,
            UInt16[] sF_5_DAC,
            UInt16[] sF_6_DAC,
            UInt16[] sF_7_DAC,
            UInt16[] sF_8_DAC,
            UInt16[] sF_9_DAC)
            : base(band, channel)
        {
            // Argument checking

            // dataSize: 1 = 16bit, 2 = 32bit
            if (dataSize < 1 || dataSize > 2)
            {
                // Rejects 0 and anything above 2 before any array is examined, so the length
                // checks below always compare against 1 or 2.
                throw new NtaBlockException(String.Format("dataSize={0} not supported, valid values are 1=16bit, 2=32bit", dataSize));
            }
            else
            {
                // Each array must have exactly dataSize elements. With dataSize=2, a two-element
                // array passes, while a one-element array throws with the message "sF_0_DAC,
                // length=1 must be length=dataSize=2". A null array fails at .Length with a
                // NullReferenceException instead of an NtaBlockException.
                if (sF_0_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_0_DAC, length={0} must be length=dataSize={1}", sF_0_DAC.Length, dataSize));
                if (sF_1_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_1_DAC, length={0} must be length=dataSize={1}", sF_1_DAC.Length, dataSize));
                if (sF_2_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_2_DAC, length={0} must be length=dataSize={1}", sF_2_DAC.Length, dataSize));
                if (sF_3_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_3_DAC, length={0} must be length=dataSize={1}", sF_3_DAC.Length, dataSize));
                if (sF_4_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_4_DAC, length={0} must be length=dataSize={1}", sF_4_DAC.Length, dataSize));
                if (sF_5_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_5_DAC, length={0} must be length=dataSize={1}", sF_5_DAC.Length, dataSize));
                if (sF_6_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_6_DAC, length={0} must be length=dataSize={1}", sF_6_DAC.Length, dataSize));
                if (sF_7_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_7_DAC, length={0} must be length=dataSize={1}", sF_7_DAC.Length, dataSize));
                if (sF_8_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_8_DAC, length={0} must be length=dataSize={1}", sF_8_DAC.Length, dataSize));
                // The checks run in index order, so only the first mismatched array is reported,
                // even when several are wrong.
                if (sF_9_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_9_DAC, length={0} must be length=dataSize={1}", sF_9_DAC.Length, dataSize));
            }

            // Done with argument checking: save variables
            this.DataSize = dataSize;
            // Storing starts only after every check has passed. Bandwidth and RFSignalPath are not
            // parameters of this overload and stay at their default values.
            this.SFActivity = sFActivity;
            this.Modulation = modulation;
            this.ResourceBlocks = resourceBlocks;
            this.ResourceBlockStartIndex = resourceBlockIndex;
            this.CyclicPrefix = cyclicPrefix;
            // The arrays are stored by reference, not copied. Any later change the caller makes to
            // an array shows up in this request, and the length checked above is not protected.
            this.SF_0_DAC = sF_0_DAC;
            this.SF_1_DAC = sF_1_DAC;
            this.SF_2_DAC = sF_2_DAC;
            this.SF_3_DAC = sF_3_DAC;
            this.SF_4_DAC = sF_4_DAC;
            this.SF_5_DAC = sF_5_DAC;
            this.SF_6_DAC = sF_6_DAC;
            this.SF_7_DAC = sF_7_DAC;
            this.SF_8_DAC = sF_8_DAC;
            this.SF_9_DAC = sF_9_DAC;
        }

        /// <summary>
        /// Constructor from Excel. Uses strings instead of enums.
        /// </summary>
        public LteTXDacRequest(
            string band,
            String channel,
            String strSFActivity,
            UInt16 bandwidth,
            UInt16 resourceBlocks,
            UInt16 resourceBlockIndex,
            UInt16 cyclicPrefix,
            string strModulation,
            UInt16 dataSize,
            UInt16[] sF_0_DAC,
            UInt16[] sF_1_DAC,
            UInt16[] sF_2_DAC,
            UInt16[] sF_3_DAC,
            UInt16[] sF_4_DAC,
            UInt16[] sF_5_DAC,
            UInt16[] sF_6_DAC,
            UInt16[] sF_7_DAC,
            UInt16[] sF_8_DAC,
            UInt16[] sF_9_DAC)
            : this((LteBand)Enum.Parse(typeof(LteBand), band, true), channel)
        {
            // The band string was already parsed by the chained private constructor. An unknown
            // band raises ArgumentException there, before this body runs and outside the try
            // blocks, so it is not rewrapped.
            LteModulation mod;
            // Only an ArgumentException from the converter is wrapped, and the original is kept as
            // the inner exception. Other exception types propagate unchanged.
            try { mod = StringConversions.ConvertToLteModulation(strModulation); }
            catch (ArgumentException exp) { throw new NtaBlockException("String conversion failure", exp); }
            this.Modulation = mod;

            // Activity is converted after modulation, so when both strings are invalid the
            // modulation failure is the one reported.
            try { this.SFActivity = StringConversions.ConvertToLteSubFrames(strSFActivity); }
            catch (ArgumentException exp) { throw new NtaBlockException("String conversion failure", exp); }

            // dataSize: 1 = 16bit, 2 = 32bit
            if (dataSize < 1 || dataSize > 2)
            {
                // Applies the same rule as the typed constructor: 1 or 2 only, checked before the
                // arrays.
                throw new NtaBlockException(String.Format("dataSize={0} not supported, valid values are 1=16bit, 2=32bit", dataSize));
            }
            else
            {
                // These length checks repeat the typed constructor's checks line for line, so a
                // change to the rule has to be made in both places.
                if (sF_0_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_0_DAC, length={0} must be length=dataSize={1}", sF_0_DAC.Length, dataSize));
                if (sF_1_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_1_DAC, length={0} must be length=dataSize={1}", sF_1_DAC.Length, dataSize));
                if (sF_2_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_2_DAC, length={0} must be length=dataSize={1}", sF_2_DAC.Length, dataSize));
                if (sF_3_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_3_DAC, length={0} must be length=dataSize={1}", sF_3_DAC.Length, dataSize));
                if (sF_4_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_4_DAC, length={0} must be length=dataSize={1}", sF_4_DAC.Length, dataSize));
                if (sF_5_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_5_DAC, length={0} must be length=dataSize={1}", sF_5_DAC.Length, dataSize));
                if (sF_6_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_6_DAC, length={0} must be length=dataSize={1}", sF_6_DAC.Length, dataSize));
                if (sF_7_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_7_DAC, length={0} must be length=dataSize={1}", sF_7_DAC.Length, dataSize));
                if (sF_8_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_8_DAC, length={0} must be length=dataSize={1}", sF_8_DAC.Length, dataSize));
                if (sF_9_DAC.Length != dataSize) throw new NtaBlockException(String.Format("Input parameter sF_9_DAC, length={0} must be length=dataSize={1}", sF_9_DAC.Length, dataSize));
            }

            // Done with argument checking: save variables
            this.DataSize = dataSize;
            // Unlike the typed overload, this one takes and stores a bandwidth code. RFSignalPath
            // still keeps its default.
            this.Bandwidth = bandwidth;
            this.ResourceBlocks = resourceBlocks;
            this.ResourceBlockStartIndex = resourceBlockIndex;
            this.CyclicPrefix = cyclicPrefix;
            this.SF_0_DAC = sF_0_DAC;
            this.SF_1_DAC = sF_1_DAC;
            this.SF_2_DAC = sF_2_DAC;
            this.SF_3_DAC = sF_3_DAC;
            this.SF_4_DAC = sF_4_DAC;
            this.SF_5_DAC = sF_5_DAC;
            this.SF_6_DAC = sF_6_DAC;
            this.SF_7_DAC = sF_7_DAC;
            this.SF_8_DAC = sF_8_DAC;
            this.SF_9_DAC = sF_9_DAC;
        }

        /// <summary>
        /// Sub-block type property.
        /// </summary>
        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            // Returns a fixed identifier for this request kind on every call. It has no setter and
            // no field.
            get { return SubBlockType.LteTXDacRequest; }
        }

        [PropertyOrder(3)]
        [Description("RF Signal Path\r\n\n0: MainPath\r\n1: DiversityPath")]
        public RFSignalPath RFSignalPath
        {
            // The property simply reads and writes the field; no value is checked against the two
            // paths listed in the description.
            get { return this.rfSignalPath; }
            set { this.rfSignalPath = value; }
        }

        /// <summary>
        /// Activity in each time-slot as a mask representing all time-slots.
        /// </summary>
        [PropertyOrder(4)]
        [Description("Activity in each time-slot as a mask representing all time-slots\r\n\nIf activity = 0 then no activity should be made for this frame but response will still be received")]
        [XmlIgnore]
        [Editor(typeof(FlagEnumUIEditor), typeof(UITypeEditor))]
        public LteSubFrames SFActivity
        {
            // XmlIgnore keeps the enum itself out of XML. The FlagEnumUIEditor attribute lets the
            // designer edit it as a set of flags, and a value of 0 is accepted without complaint.
            get { return this.sFActivity; }
            set { this.sFActivity = value; }
        }

        // Helper method used for XML serialization/parsing
        [XmlElement("SFActivity")]
        [Browsable(false)]
        public Int16 SFActivityAsInt16
        {
            // Exposes the mask to XmlSerializer as Int16 under the element name SFActivity, and
            // Browsable(false) hides it from the property grid. The double cast keeps the bit
            // pattern: values up to 32767 pass through unchanged, and 32768 is written as -32768
            // in the default unchecked context.
            get { return (Int16)(ushort)this.sFActivity; }
            // Reverses the cast, so -32768 read from XML becomes 32768 again. Any Int16 is
            // accepted and reinterpreted as an unsigned mask, with no check against defined flags.
            set { this.sFActivity = (LteSubFrames)(ushort)value; }
        }

        /// <summary>
        /// Bandwidth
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
        public UInt16 Bandwidth
        {
            // Stores the value as given; the 0–5 codes in the remarks are not enforced anywhere in
            // this class.
            set { this.bandwidth = value; }
            get{ return this.bandwidth; }
        }

        /// <summary>
        /// Number of resource blocks
        /// </summary>
        /// <remarks>
        /// 1-50
        /// </remarks>
        [Description("Number of resource blocks used\r\n\n")]
        [PropertyOrder(6)]
        public UInt16 ResourceBlocks
        {
            // The 1–50 range in the remarks is documentation only, and any UInt16 is stored.
            set { this.resourceBlocks = value; }
            get{ return this.resourceBlocks; }
        }

        /// <summary>
        /// Start number of the resource blocks
        /// </summary>
        [PropertyOrder(7)]
        [Description("Start number of the resource blocks")]
        public UInt16 ResourceBlockStartIndex
        {
            // Not checked against ResourceBlocks or the bandwidth code, so a start index plus
            // block count may exceed any band limit.
            set { this.resourceBlockStartIndex = value; }
            get{ return this.resourceBlockStartIndex; }
        }

        /// <summary>
        /// Cyclic prefix
        /// </summary>
        [PropertyOrder(8)]
        [Description("Cyclic Prefix\r\n\n0 = Normal length\r\n1 = Extended length\r\n")]
        public UInt16 CyclicPrefix
        {
            // Values other than 0 and 1 are stored unchanged.
            set { this.cyclicPrefix = value; }
            get{ return this.cyclicPrefix; }
        }

        /// <summary>
        /// Modulation
        /// </summary>
        [PropertyOrder(9)]
        [Description("Modulation Type")]
        public LteModulation Modulation
        {
            set { this.modulation = value; }
            get{ return this.modulation; }
        }

        /// <summary>
        /// Size of the data I/Q data structure
        /// </summary>
        [PropertyOrder(10)]
        [Description("Size of each sfx_control_code item 1=16bit, 2=32bit")]
        public UInt16 DataSize
        {
            // Setting DataSize after construction does not recheck the ten array lengths. The
            // equal-length rule holds only as the two argument-taking constructors leave it.
            set { this.dataSize = value; }
            get{ return this.dataSize; }
        }

        /// <summary>
        /// Time-slot #0 control code
        /// </summary>
        [PropertyOrder(11)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(UITypeEditor))]
        public UInt16[] SF_0_DAC
        {
            // Takes the array reference directly, and makes no length check against DataSize. The
            // same holds for the other nine SF_n_DAC setters.
            set { this.sF_0_DAC = value; }
            get{ return this.sF_0_DAC; }
        }

        /// <summary>
        /// Time-slot #1 control code
        /// </summary>
        [PropertyOrder(12)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(UITypeEditor))]
        public UInt16[] SF_1_DAC
        {
            set { this.sF_1_DAC = value; }
            get{ return this.sF_1_DAC; }
        }

        /// <summary>
        /// Time-slot #2 control code
        /// </summary>
        [PropertyOrder(13)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(UITypeEditor))]
        public UInt16[] SF_2_DAC
        {
            set { this.sF_2_DAC = value; }
            get{ return this.sF_2_DAC; }
        }

        /// <summary>
        /// Time-slot #3 control code
        /// </summary>
        [PropertyOrder(14)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(UITypeEditor))]
        public UInt16[] SF_3_DAC
        {
            set { this.sF_3_DAC = value; }
            get{ return this.sF_3_DAC; }
        }

        /// <summary>
        /// Time-slot #4 control code
        /// </summary>
        [PropertyOrder(15)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(UITypeEditor))]
        public UInt16[] SF_4_DAC
        {
            set { this.sF_4_DAC = value; }
            get{ return this.sF_4_DAC; }
        }

        /// <summary>
        /// Time-slot #5 control code
        /// </summary>
        [PropertyOrder(16)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(UITypeEditor))]
        public UInt16[] SF_5_DAC
        {
            set { this.sF_5_DAC = value; }
            get{ return this.sF_5_DAC; }
        }

        /// <summary>
        /// Time-slot #6 control code
        /// </summary>
        [PropertyOrder(17)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(UITypeEditor))]
        public UInt16[] SF_6_DAC
        {
            set { this.sF_6_DAC = value; }
            get{ return this.sF_6_DAC; }
        }

        /// <summary>
        /// Time-slot #7 control code
        /// </summary>
        [PropertyOrder(18)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(UITypeEditor))]
        public UInt16[] SF_7_DAC
        {
            set { this.sF_7_DAC = value; }
            get{ return this.sF_7_DAC; }
        }

        /// <summary>
        /// Time-slot #8 control code
        /// </summary>
        [PropertyOrder(19)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(UITypeEditor))]
        public UInt16[] SF_8_DAC
        {
            set { this.sF_8_DAC = value; }
            get{ return this.sF_8_DAC; }
        }

        /// <summary>
        /// Time-slot #9 control code
        /// </summary>
        [PropertyOrder(20)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(UITypeEditor))]
        public UInt16[] SF_9_DAC
        {
            set { this.sF_9_DAC = value; }
            get{ return this.sF_9_DAC; }
        }

        #region ISerializable Members

        /// <summary>
        /// Declared with new, this method hides the base method. Because the class lists
        /// ISerializable again, it is the implementation the formatter calls. It calls the base
        /// first so inherited state is stored, then adds each field under the key the deserializing
        /// constructor reads.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // The keys are the plain field names. Renaming one here without the matching GetValue
            // call below makes previously written data unreadable.
            info.AddValue("sFActivity", sFActivity);
            info.AddValue("modulation", modulation);
            // Written as UInt16, so the reader must use GetUInt16 or an equivalent conversion.
            info.AddValue("dataSize", dataSize);
            info.AddValue("bandwidth", bandwidth);
            info.AddValue("resourceBlocks", resourceBlocks);
            info.AddValue("resourceBlockStartIndex", resourceBlockStartIndex);
            info.AddValue("cyclicPrefix", cyclicPrefix);
            // Each array is added as an object, so a null array is written as null and comes back
            // as null.
            info.AddValue("sF_0_DAC", sF_0_DAC);
            info.AddValue("sF_1_DAC", sF_1_DAC);
            info.AddValue("sF_2_DAC", sF_2_DAC);
            info.AddValue("sF_3_DAC", sF_3_DAC);
            info.AddValue("sF_4_DAC", sF_4_DAC);
            info.AddValue("sF_5_DAC", sF_5_DAC);
            info.AddValue("sF_6_DAC", sF_6_DAC);
            info.AddValue("sF_7_DAC", sF_7_DAC);
            info.AddValue("sF_8_DAC", sF_8_DAC);
            info.AddValue("sF_9_DAC", sF_9_DAC);
            info.AddValue("rfSignalPath", rfSignalPath);
        }

        /// <summary>
        /// The formatter locates this private constructor by its signature. It restores base state
        /// first, then each field by the same key used in GetObjectData. Fields are assigned
        /// directly, bypassing the setters and the DataSize length checks.
        /// </summary>
        private LteTXDacRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Enums are read with GetValue plus a cast, because SerializationInfo has no typed
            // getter for them.
            sFActivity = (LteSubFrames)info.GetValue("sFActivity", typeof(LteSubFrames));
            modulation = (LteModulation)info.GetValue("modulation", typeof(LteModulation));
            // GetUInt16 matches the UInt16 written by GetObjectData.
            dataSize = info.GetUInt16("dataSize");
            bandwidth = info.GetUInt16("bandwidth");
            resourceBlocks = info.GetUInt16("resourceBlocks");
            resourceBlockStartIndex = info.GetUInt16("resourceBlockStartIndex");
            cyclicPrefix = info.GetUInt16("cyclicPrefix");
            // SerializationInfo throws when a key is absent, so data lacking any one of these
            // entries cannot be read back.
            sF_0_DAC = (UInt16[])info.GetValue("sF_0_DAC", typeof(UInt16[]));
            sF_1_DAC = (UInt16[])info.GetValue("sF_1_DAC", typeof(UInt16[]));
            sF_2_DAC = (UInt16[])info.GetValue("sF_2_DAC", typeof(UInt16[]));
            sF_3_DAC = (UInt16[])info.GetValue("sF_3_DAC", typeof(UInt16[]));
            sF_4_DAC = (UInt16[])info.GetValue("sF_4_DAC", typeof(UInt16[]));
            sF_5_DAC = (UInt16[])info.GetValue("sF_5_DAC", typeof(UInt16[]));
            sF_6_DAC = (UInt16[])info.GetValue("sF_6_DAC", typeof(UInt16[]));
            sF_7_DAC = (UInt16[])info.GetValue("sF_7_DAC", typeof(UInt16[]));
            sF_8_DAC = (UInt16[])info.GetValue("sF_8_DAC", typeof(UInt16[]));
            sF_9_DAC = (UInt16[])info.GetValue("sF_9_DAC", typeof(UInt16[]));
            // rfSignalPath is read last here, but lookups are by name, so order does not matter as
            // long as the keys match.
            rfSignalPath = (RFSignalPath)info.GetValue("rfSignalPath", typeof(RFSignalPath));
        }

        #endregion
    }
}
