/*
 * Defines an LTE FDD TX power request that sets per-step output power during a TX burst, plus two
 * receive responses. The request adds signal path, step duration, bandwidth code, resource block
 * count and start, cyclic prefix, modulation and a Q8 power array to the band and channel from
 * LteSubBlock. The step count is not stored but read from the power array's length. Binary
 * serialization writes base state first and then each field by key, and the private
 * deserialization constructor reads them back the same way. The RSSI and SNR responses hold a
 * measured value or value pair.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.ALT_Packet;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Configures the tx output power per step during a tx burst.
    /// </summary>
    [Serializable] // required for binary serialization for SubBlock transmission
    [TypeConverter(typeof(PropertySorter))]
    public sealed class LtefddTXDbmRequest : LteSubBlock, ISerializable
    {
        /// <summary>
        /// Excluded from field-based serialization, yet still written by GetObjectData under
        /// "rfSignalPath".
        /// </summary>
        [NonSerialized]
        private RFSignalPath rfSignalPath;
        private ushort stepDuration;
        private ushort bandwidth;
        private ushort resourceBlocks;
        private ushort resourceBlockStartIndex;
        private ushort cyclicPrefix;
        private LteModulation modulation;

        /// <summary>
        /// Starts empty rather than null, so NumberOfSteps reads 0 before any power is set.
        /// </summary>
        private short[] power = new short[] { };

        public LtefddTXDbmRequest()
        {
        }
        /// <summary>
        /// Sets only band and channel; every other field keeps its default, and power stays empty.
        /// </summary>
        private LtefddTXDbmRequest(
            LteBand rfBand,
            string channel
            )
            : base(rfBand, channel)
        {
        }

        /// <summary>
        /// Sets band and channel through the base, which wraps channel errors, then assigns each
        /// property. The step count is taken from the length of power.
        /// </summary>
        public LtefddTXDbmRequest(
            LteBand rfBand,
            string channel,
            RFSignalPath rfSignalPath,
            ushort stepDuration,
            ushort numberOfSteps,            
            ushort bandwidth,
            ushort resourceBlocks,
            ushort resourceBlockStartIndex,
            ushort cyclicPrefix,
            LteModulation modulation,
            short[] power)
            : base(rfBand, channel)
        {
            this.RFSignalPath = rfSignalPath;
            
            StepDuration = stepDuration;           
            Bandwidth = bandwidth;
            ResourceBlocks = resourceBlocks;
            ResourceBlockStartIndex = resourceBlockStartIndex;
            CyclicPrefix = cyclicPrefix;
            Modulation = modulation;

            // The array is stored as given, not copied, so later changes to the caller's array
            // change the request and its step count. A null array makes NumberOfSteps throw.
            Power = power;
        }

        #region Properties
        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtefddTXDbmRequest; }
        }

        [Description("RF Signal Path\r\n" +
            "\n" +
            "0: MainPath\r\n" +
            "1: DiversityPath"
        )]
        [PropertyOrder(3)]
        public RFSignalPath RFSignalPath
        {
            get
            {
                return rfSignalPath;
            }
            set
            {
                rfSignalPath = value;
            }
        }

        /// <summary>
        /// This is a code, not a width in MHz: 3 means 10 MHz. Nothing limits the value to 0 to 5.
        /// </summary>
        [Description("Bandwidth\r\n" +
            "\n" +
            "0 = 1.4 MHz\r\n" +
            "1 = 3 MHz\r\n" +
            "2 = 5 MHz\r\n" +
            "3 = 10 MHz\r\n" +
            "4 = 15 MHz\r\n" +
            "5 =  = 20 MHz"            
        )]
        [PropertyOrder(4)]
        public ushort Bandwidth
        {
            get
            {
                return bandwidth;
            }
            set
            {
                bandwidth = value;
            }
        }

        [PropertyOrder(5)]
        [Description("Number of resource blocks used\r\n" +
            "\n" 
        )]
        public ushort ResourceBlocks
        {
            get { return resourceBlocks; }
            set { resourceBlocks = value; }
        }

        [PropertyOrder(6)]
        [Description("Start number of the resource blocks")]
        public ushort ResourceBlockStartIndex
        {
            get { return resourceBlockStartIndex; }
            set { resourceBlockStartIndex = value; }
        }

        [PropertyOrder(7)]
        [Description("Cyclic Prefix\r\n" +
            "\n" +
            "0 = Normal length\r\n" +
            "1 = Extended length\r\n")]
        public ushort CyclicPrefix
        {
            get { return cyclicPrefix; }
            set { cyclicPrefix = value; }
        }

        [PropertyOrder(8)]
        [Description("Modulation Type")]
        public LteModulation Modulation
        {
            get { return modulation; }
            set { modulation = value; }
        }

        /// <summary>
        /// The value is in microseconds, so 1000 means a 1 ms step; the setter does not check the
        /// stated range.
        /// </summary>
        [Description("Specifies the duration of time for each of the TX steps.\r\n" + "\n" + "Unit of measure: N * 1 µs)\r\n" + "Valid Range: [0;25]ms\r\n" + "Resolution: e.g. 1 µs/bit")]
        [PropertyOrder(9)]
        public ushort StepDuration
        {
            get { return stepDuration; }
            set { stepDuration = value; }
        }

        [Description("Number of steps to transmit")]
        [PropertyOrder(10)]
        public ushort NumberOfSteps
        {
            // Derived from power, so it has no setter. A length above 65535 wraps in the cast, so
            // 65536 entries would report 0.
            get
            {
                return (ushort)power.Length;
            }
        }

        /// <summary>
        /// There is one entry per step, each in Q8: raw / 256 gives dBm, so 5888 means 23 dBm.
        /// </summary>
        [Description("Step Power [dBm]\r\n" +
            "\n" +
            "Interpreted value = Value (Q8)\r\n" +
            "Available Range: [-128.996 ,127.996] dBm\r\n" +
            "Resolution:  1/256 dBm/bit\r\n" +
            "Array Size: [number of steps]"
        )]
        [PropertyOrder(11)]
        [System.ComponentModel.TypeConverter(typeof(Q8dBmTypeConverter))]
        public short[] Power
        {
            get { return power; }
            set { power = value; }
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Calls LteSubBlock's version first, which writes SubBlock state, band and channel, then
        /// adds this request's own keys. The power array is stored as one value.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("rfSignalPath", rfSignalPath);
            info.AddValue("stepDuration", stepDuration);
            info.AddValue("bandwidth", bandwidth);
            info.AddValue("resourceBlocks", resourceBlocks);
            info.AddValue("resourceBlockStartIndex", resourceBlockStartIndex);
            info.AddValue("cyclicPrefix", cyclicPrefix);
            info.AddValue("modulation", modulation);
            info.AddValue("power", power);
        }

        /// <summary>
        /// Chains to the protected LteSubBlock constructor so band and channel are restored before
        /// these fields. Each key must match one written by GetObjectData.
        /// </summary>
        private LtefddTXDbmRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            rfSignalPath = (RFSignalPath)info.GetValue("rfSignalPath", typeof(RFSignalPath));
            stepDuration = info.GetUInt16("stepDuration");
            bandwidth = info.GetUInt16("bandwidth");
            resourceBlocks = info.GetUInt16("resourceBlocks");
            resourceBlockStartIndex = info.GetUInt16("resourceBlockStartIndex");
            cyclicPrefix = info.GetUInt16("cyclicPrefix");
            modulation = (LteModulation)info.GetValue("modulation", typeof(LteModulation));
            power = (short[])info.GetValue("power", typeof(short[]));
        }

        #endregion
    }

    /// <summary>
    /// An RSSI response whose band and channel handling lives in LteResponseSubBlock. It adds only
    /// the measured value, which starts at 0.
    /// </summary>
    public sealed class LtefddRXRssiResponse : LteResponseSubBlock
    {
        public LtefddRXRssiResponse()
        {
        }

        public LtefddRXRssiResponse(int status, int info)
            : base(status, info)
        {
        }

        public LtefddRXRssiResponse(LteBand band, ushort lteChannel, short rssi_value)
            : base(band, lteChannel)
        {
            Rssi_Value = rssi_value;
        }

        #region Properties  
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtefddRXRssiResponse; }
        }
        #endregion

        #region Locals
        private short rssi_value = 0;
        #endregion

        #region LtefddRXRssiResponse Members

        public short Rssi_Value
        {
            get
            {
                return rssi_value;
            }
            set
            {
                rssi_value = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// An SNR response that adds SNR and IQ difference values on top of ResponseSubBlockData. Both
    /// start at 0 and are not checked.
    /// </summary>
    public sealed class LtefddRXSnrResponse : ResponseSubBlockData
    {
        public LtefddRXSnrResponse()
        {
        }

        public LtefddRXSnrResponse(int status, int info)
            : base(status, info)
        {
        }

        #region Properties  
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.LtefddRXSnrResponse; }
        }

        public short SNR { get; set; }
        public short IQDifference { get; set; }
        #endregion
    }
}
