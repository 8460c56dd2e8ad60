/*
 * Carries one GSM transmit DAC request: band and channel held by GsmSubBlock, a time-slot activity
 * mask, modulation and burst-length masks, a data type, a sample size and eight per-slot DAC
 * arrays. The two public constructors take slot activity and modulation either as typed values or
 * as strings. Both then check that dataSize is 1 or 2 and that every slot array has exactly
 * dataSize elements before storing the rest. Properties expose the fields to a property grid and
 * to XML serialization, where TSActivity travels as a short. Binary serialization goes through
 * GetObjectData and the private SerializationInfo constructor, which must use the same keys.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using System.Xml.Serialization;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.Utility;


namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Class that contains information about a single instance of TXDac command for GSM
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(PropertySorter))]
    public sealed class GsmTXDacRequest : GsmSubBlock, System.Runtime.Serialization.ISerializable
    {
        // Time-slot activity
        [NonSerialized]
        private GsmTimeSlots tSActivity;
        /// <summary>
        /// Plain ushort masks and sizes, stored exactly as given; no bits are masked off and no
        /// range is enforced outside the constructors' dataSize check.
        /// </summary>
        private ushort modulation;
        private ushort burstLength;
        private GsmTxDataTypes dataType;
        private ushort dataSize;
        /// <summary>
        /// One DAC array per time slot 0 to 7. The validating constructors require each to hold
        /// exactly dataSize elements, but the setters store any array, including null.
        /// </summary>
        private ushort[] tS_0_DAC;
        private ushort[] tS_1_DAC;
        private ushort[] tS_2_DAC;
        private ushort[] tS_3_DAC;
        private ushort[] tS_4_DAC;
        private ushort[] tS_5_DAC;
        private ushort[] tS_6_DAC;
        private ushort[] tS_7_DAC;

        /// <summary>
        /// The default constructor for the block
        /// </summary>
        public GsmTXDacRequest() 
        {
        }

        /// <summary>
        /// Sets only band and channel through the base; every other field keeps its default, so the
        /// arrays stay null and dataSize is 0.
        /// </summary>
        private GsmTXDacRequest(GsmBand band, string channel)
            : base(band, channel)
        {
        }

        /// <summary>
        /// Constructor that allows setting gsm rf controls
        /// </summary>
        /// <param name="band">GSM RF Band enum</param>
        /// <param name="channel">Channel number (0-65535)</param>
        /// <param name="tSActivity">Time-slots to be active during this frame, see GsmTimeSlots</param>
        /// <param name="modulation">Modulation bit mask for each timeslot(0=GMSK, 1=8PSK)</param>
        /// <param name="dataType">Defines how to generate data to be transmitted during this frame</param>
        /// <param name="dataSize">1=16bit, 2=32bit</param>
        /// <param name="burstLength">Normal burst=0, access burst=1</param>
        public GsmTXDacRequest(GsmBand band, string channel, GsmTimeSlots tSActivity,
            ushort modulation, GsmTxDataTypes dataType, ushort dataSize, ushort[] tS_0_DAC, ushort[] tS_1_DAC,
            ushort[] tS_2_DAC, ushort[] tS_3_DAC, ushort[] tS_4_DAC, ushort[] tS_5_DAC,
            ushort[] tS_6_DAC, ushort[] tS_7_DAC, ushort burstLength) 
            : base(band, channel)
        {

            // dataSize is checked before any array length, so an out-of-range size such as 0 or 3
            // is reported first.
            if ((dataSize < 1) || (dataSize > 2)) throw new NtaBlockException
                (String.Format("dataSize={0} not supported, valid values are 1=16bit, 2=32bit", dataSize));

            // Each slot array must have exactly dataSize elements. With dataSize 2, a tS_0_DAC of
            // length 1 throws with a message naming tS_0_DAC, length=1 and dataSize=2. A null
            // array makes .Length throw NullReferenceException instead of NtaBlockException.
            if (tS_0_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_0_DAC, length={0} must be length=dataSize={1}", tS_0_DAC.Length, dataSize));
            if (tS_1_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_1_DAC, length={0} must be length=dataSize={1}", tS_1_DAC.Length, dataSize));
            if (tS_2_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_2_DAC, length={0} must be length=dataSize={1}", tS_2_DAC.Length, dataSize));
            if (tS_3_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_3_DAC, length={0} must be length=dataSize={1}", tS_3_DAC.Length, dataSize));
            if (tS_4_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_4_DAC, length={0} must be length=dataSize={1}", tS_4_DAC.Length, dataSize));
            if (tS_5_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_5_DAC, length={0} must be length=dataSize={1}", tS_5_DAC.Length, dataSize));
            if (tS_6_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_6_DAC, length={0} must be length=dataSize={1}", tS_6_DAC.Length, dataSize));
            if (tS_7_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_7_DAC, length={0} must be length=dataSize={1}", tS_7_DAC.Length, dataSize));

            // Fields are assigned only after every check has passed. The arrays are stored by
            // reference, not copied, so later changes made by the caller show through the TS_x_DAC
            // properties.
            this.DataType = dataType;
            this.DataSize = dataSize;
            this.TSActivity = tSActivity;
            this.Modulation = modulation;
            this.TS_0_DAC = tS_0_DAC;
            this.TS_1_DAC = tS_1_DAC;
            this.TS_2_DAC = tS_2_DAC;
            this.TS_3_DAC = tS_3_DAC;
            this.TS_4_DAC = tS_4_DAC;
            this.TS_5_DAC = tS_5_DAC;
            this.TS_6_DAC = tS_6_DAC;
            this.TS_7_DAC = tS_7_DAC;
            this.BurstLength = burstLength;
        }

        /// <summary>
        /// A constructor that allows creating an GsmTXDacRequest with string only parameters
        /// </summary>
        /// <param name="band">GSM RF Band name</param>
        /// <param name="channel">Channel number (0-65535)</param>
        /// <param name="strTSActivity">Time-slots to be active during this frame, see GsmTimeSlots</param>
        /// <param name="strModulation">Modulation bit mask for each timeslot(0=GMSK, 1=8PSK)</param>
        /// <param name="dataType">Defines how to generate data to be transmitted during this frame</param>
        /// <param name="dataSize">1=16bit, 2=32bit</param>
        /// <param name="burstLength">Normal burst=0, access burst=1</param>
        public GsmTXDacRequest(string band, string channel, string strTSActivity,
            string strModulation, GsmTxDataTypes dataType, ushort dataSize, ushort[] tS_0_DAC, ushort[] tS_1_DAC,
            ushort[] tS_2_DAC, ushort[] tS_3_DAC, ushort[] tS_4_DAC, ushort[] tS_5_DAC,
            ushort[] tS_6_DAC, ushort[] tS_7_DAC, ushort burstLength)
            : base(band, channel)
        {

            // Modulation is parsed as a decimal UInt16: "3" gives 3, "abc" raises FormatException,
            // "70000" raises OverflowException, and a null string yields 0. Each caught type is
            // rethrown as NtaBlockException with the original as inner exception.
            try
            {
                this.Modulation = Convert.ToUInt16(strModulation);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
            {
                throw new NtaBlockException("String conversion failure", e);
            }

            try
            {
                // Only ArgumentException from the slot-activity conversion is wrapped; any other
                // exception type passes out unchanged.
                this.TSActivity = Nokia.NtaBlockLibrary.Utility.StringConversions.ConvertToGsmTimeSlots(strTSActivity);
            }
            catch (ArgumentException e)
            {
                throw new NtaBlockException("String conversion failure", e);
            }

            // From here on the checks and assignments match the typed constructor. Modulation and
            // TSActivity were already set above, and because parsing runs first, a bad string is
            // reported before any size or length error.
            if ((dataSize < 1) || (dataSize > 2)) throw new NtaBlockException
                (String.Format("dataSize={0} not supported, valid values are 1=16bit, 2=32bit", dataSize));

            if (tS_0_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_0_DAC, length={0} must be length=dataSize={1}", tS_0_DAC.Length, dataSize));
            if (tS_1_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_1_DAC, length={0} must be length=dataSize={1}", tS_1_DAC.Length, dataSize));
            if (tS_2_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_2_DAC, length={0} must be length=dataSize={1}", tS_2_DAC.Length, dataSize));
            if (tS_3_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_3_DAC, length={0} must be length=dataSize={1}", tS_3_DAC.Length, dataSize));
            if (tS_4_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_4_DAC, length={0} must be length=dataSize={1}", tS_4_DAC.Length, dataSize));
            if (tS_5_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_5_DAC, length={0} must be length=dataSize={1}", tS_5_DAC.Length, dataSize));
            if (tS_6_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_6_DAC, length={0} must be length=dataSize={1}", tS_6_DAC.Length, dataSize));
            if (tS_7_DAC.Length != dataSize) throw new NtaBlockException
                (String.Format("Input parameter tS_7_DAC, length={0} must be length=dataSize={1}", tS_7_DAC.Length, dataSize));

            this.DataType = dataType;
            this.DataSize = dataSize;
            this.TS_0_DAC = tS_0_DAC;
            this.TS_1_DAC = tS_1_DAC;
            this.TS_2_DAC = tS_2_DAC;
            this.TS_3_DAC = tS_3_DAC;
            this.TS_4_DAC = tS_4_DAC;
            this.TS_5_DAC = tS_5_DAC;
            this.TS_6_DAC = tS_6_DAC;
            this.TS_7_DAC = tS_7_DAC;
            this.BurstLength = burstLength;
        }

        /// <summary>
        /// Fixed tag identifying this sub-block type; it carries the lowest PropertyOrder in the
        /// class.
        /// </summary>
        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return Nokia.NtaBlockLibrary.SubBlockType.GsmTXDacRequest; }
        }

        /// <summary>
        /// Activity in each time-slot as a mask representing all time-slots
        /// </summary>
        [Editor(typeof(FlagEnumUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [XmlIgnore]
        [Description("Activity in each time-slot as a mask representing all time-slots\r\n\n" +
        "If activity = 0 then no activity should be made for this frame but response will still be received")]
        [PropertyOrder(3)]
        public GsmTimeSlots TSActivity
        {
            get { return tSActivity; }
            set { tSActivity = value; }
        }

        /// <summary>
        /// TSActivity is marked XmlIgnore, so XML serialization reads and writes the mask through
        /// this property under the element name TSActivity. The value is cast to short and back,
        /// and the property is hidden from the property grid.
        /// </summary>
        [XmlElement("TSActivity")]
        [Browsable(false)]
        public short TSActivityAsInt16
        {
            get { return (short)tSActivity; }
            set { tSActivity = (GsmTimeSlots)value; }
        }

        /// <summary>
        /// Stored as a plain ushort, so bits above bit 7 are kept as given.
        /// </summary>
        [PropertyOrder(4)]
        [Description("Time-slot modulation as a mask representing all time-slots.\r\n\nModulation bit mask for each time-slot (0=GMSK, 1=8PSK)"
            +" bit 0 = TS0, …, bit 7 = TS7.")]
        [Editor(typeof(EnumPropertyUiEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ushort Modulation
        {
            get { return modulation; }
            set { modulation = value; }
        }

        [PropertyOrder(5)]
        [Editor(typeof(EnumPropertyUiEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Burst length for each time slot.\r\n\n(0=normal burst, 1=access burst (RACH))" +
                ", bit 0 = TS0, …, bit 7 = TS7")]
        public ushort BurstLength
        {
            get { return burstLength; }
            set { burstLength = value; }
        }

        [PropertyOrder(6)]
        [Description("Data types\r\n\n"
            + "AllZero : '0' bits, no TSC\r\n"
            + "AllOnes : '1' bits, no TSC\r\n"
            + "PseudoData : Pseudo random, TSC 0\r\n"
            + "StaticData : Static data, TSC 0\r\n"
            + "DummyData : GSM SPEC DUMMY burst, special TSC\r\n"
            + "\nTSC = Traning Sequence")]
        public GsmTxDataTypes DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        /// <summary>
        /// Setting DataSize here neither resizes nor rechecks the TS_x_DAC arrays; after
        /// construction, keeping their lengths equal to DataSize is up to the caller.
        /// </summary>
        [PropertyOrder(7)]
        [Description("Size of each ts_x_DAC item 1=16bit, 2=32bit")]
        public ushort DataSize
        {
            get { return dataSize; }
            set { dataSize = value; }
        }

        // DAC values (I&Q)
        [PropertyOrder(8)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ushort[] TS_0_DAC
        {
            get { return tS_0_DAC; }
            set { tS_0_DAC = value; }
        }


        /// <summary>
        /// Same pattern as TS_0_DAC for the remaining slots: the array is stored and returned by
        /// reference, with no length check.
        /// </summary>
        [PropertyOrder(9)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ushort[] TS_1_DAC
        {
            get { return tS_1_DAC; }
            set { tS_1_DAC = value; }
        }

        [PropertyOrder(10)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ushort[] TS_2_DAC
        {
            get { return tS_2_DAC; }
            set { tS_2_DAC = value; }
        }

        [PropertyOrder(11)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ushort[] TS_3_DAC
        {
            get { return tS_3_DAC; }
            set { tS_3_DAC = value; }
        }

        [PropertyOrder(12)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ushort[] TS_4_DAC
        {
            get { return tS_4_DAC; }
            set { tS_4_DAC = value; }
        }

        [PropertyOrder(13)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ushort[] TS_5_DAC
        {
            get { return tS_5_DAC; }
            set { tS_5_DAC = value; }
        }

        [PropertyOrder(14)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ushort[] TS_6_DAC
        {
            get { return tS_6_DAC; }
            set { tS_6_DAC = value; }
        }

        [PropertyOrder(15)]
        [Description("RF Chipset Vendor agreed content")]
        [Editor(typeof(CustomArrayEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ushort[] TS_7_DAC
        {
            get { return tS_7_DAC; }
            set { tS_7_DAC = value; }
        }

        #region ISerializable Members

        /// <summary>
        /// The new modifier hides the base GetObjectData rather than overriding it. This method
        /// writes the base data first and then each field under a key that the private
        /// deserializing constructor reads back.
        /// </summary>
        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Enum fields are added as boxed values and restored with GetValue and a cast; the
            // ushort fields are restored with GetUInt16.
            info.AddValue("tSActivity", tSActivity);
            info.AddValue("modulation", modulation);
            info.AddValue("burstLength", burstLength);
            info.AddValue("dataType", dataType);
            info.AddValue("dataSize", dataSize);
            info.AddValue("tS_0_DAC", tS_0_DAC);
            info.AddValue("tS_1_DAC", tS_1_DAC);
            info.AddValue("tS_2_DAC", tS_2_DAC);
            info.AddValue("tS_3_DAC", tS_3_DAC);
            info.AddValue("tS_4_DAC", tS_4_DAC);
            info.AddValue("tS_5_DAC", tS_5_DAC);
            info.AddValue("tS_6_DAC", tS_6_DAC);
            info.AddValue("tS_7_DAC", tS_7_DAC);
        }

        /// <summary>
        /// Restores the base part first, then reads each key written by GetObjectData. A missing
        /// key makes SerializationInfo throw SerializationException.
        /// </summary>
        private GsmTXDacRequest(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            tSActivity = (GsmTimeSlots)info.GetValue("tSActivity", typeof(GsmTimeSlots));
            modulation = info.GetUInt16("modulation");
            burstLength = info.GetUInt16("burstLength");
            dataType = (GsmTxDataTypes)info.GetValue("dataType", typeof(GsmTxDataTypes));
            dataSize = info.GetUInt16("dataSize");
            tS_0_DAC = (ushort[])info.GetValue("tS_0_DAC", typeof(ushort[]));
            tS_1_DAC = (ushort[])info.GetValue("tS_1_DAC", typeof(ushort[]));
            tS_2_DAC = (ushort[])info.GetValue("tS_2_DAC", typeof(ushort[]));
            tS_3_DAC = (ushort[])info.GetValue("tS_3_DAC", typeof(ushort[]));
            tS_4_DAC = (ushort[])info.GetValue("tS_4_DAC", typeof(ushort[]));
            tS_5_DAC = (ushort[])info.GetValue("tS_5_DAC", typeof(ushort[]));
            tS_6_DAC = (ushort[])info.GetValue("tS_6_DAC", typeof(ushort[]));
            tS_7_DAC = (ushort[])info.GetValue("tS_7_DAC", typeof(ushort[]));
        }

        #endregion
    }
}
