/*
 * Describes a CDMA2000 TX DAC request: band and channel from the base, a spreading factor, a radio
 * config, a step duration, and a flat array of 16-bit control words split into steps of DataSize
 * words each. NumberOfSteps is worked out from the array length and DataSize rather than stored.
 * Reading TxControlData also pushes the current step count into the shared static
 * DataLengthEditor.dataArrayCount used by the grid editor.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using Nokia.NtaBlockLibrary.UISupport;
#endregion

namespace Nokia.NtaBlockLibrary
{
    [TypeConverter(typeof(PropertySorter))]
    public sealed class Cdma2kTXDacRequest : CdmaSubBlock
    {
        private ushort stepDuration;
        /// <summary>
        /// These defaults lie inside the SpreadingFactor range, and with dataSize 1 and an empty
        /// array NumberOfSteps starts at 0.
        /// </summary>
        private ushort spreadingFactor = 4;
        private Cdma2kRadio radioConfig = Cdma2kRadio.RC1;

        private ushort dataSize = 1;
        private ushort[] txControlData = new ushort[0];

        public Cdma2kTXDacRequest()
            :
            base()
        {
        }
        private Cdma2kTXDacRequest(Cdma2kBand rfBand, string channel)
            :
            base(rfBand, channel)
        {
        }

        /// <summary>
        /// Values go through the property setters, so a spreading factor outside 4 to 512 makes the
        /// constructor throw. A null power array leaves TxControlData empty; otherwise each Int16
        /// is reinterpreted bit for bit as a ushort.
        /// </summary>
        public Cdma2kTXDacRequest(Cdma2kBand rfBand, string channel, ushort spreadingFactor,
            Cdma2kRadio radioConfig, ushort stepDuration, Int16[] power)
            :
            base(rfBand, channel)
        {
            this.RFBand = rfBand;
            this.Channel = channel;
            this.SpreadingFactor = spreadingFactor;
            this.RadioConfig = radioConfig;
            this.StepDuration = stepDuration;
            if (power != null)
            {
                ushort[] data = new ushort[power.Length];
                for (int i = 0; i < power.Length; i++)
                {
                    // unchecked stops negative powers from throwing: -1 becomes 65535 and -2
                    // becomes 65534.
                    data[i] = unchecked((ushort)power[i]);
                }
                this.TxControlData = data;
            }

        }
        [PropertyOrder(0)]
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.Cdma2kTXDacRequest; }
        }
        [Description("Spreading Factor\r\n\n"+
        "Valid range: [4; 512]")]
        [PropertyOrder(4)]
        public ushort SpreadingFactor
        {
            get { return spreadingFactor; }
            set
            {
                uint MinLimit = 4, MaxLimit = 512;
                // Both limits are inclusive: 4 and 512 are accepted, while 3 and 513 throw
                // ArgumentOutOfRangeException and leave the old value unchanged.
                if (value < MinLimit || value > MaxLimit)
                {
                    throw new ArgumentOutOfRangeException(string.Format(
                        "Range check: value={0} outside allowable range ({1}, {2})",
                        value, MinLimit, MaxLimit));
                }
                spreadingFactor = value;
            }
        }
        [PropertyOrder(5)]
        [Description("CDMA2K Radio Config\r\n\n1=RC1, 2=RC2, 3=RC3, 4=RC4")]
        public Cdma2kRadio RadioConfig
        {
            get { return radioConfig; }
            set { radioConfig = value; }
        }
        /// <summary>
        /// Specifies the duration of time for each of the TX steps.
        /// </summary>
        [PropertyOrder(6)]
        [Description("Specifies the duration of time for each of the TX steps.\r\n\nUnit of measure: " +
            "CDMA2K chip time (1/1.2288*10^6) s)"+
            "\r\nAvailable Range: [0;53.333]ms"+  
            "\r\nResolution: 1 / (1.2288*10^6) s/bit"
            )]
        public ushort StepDuration
        {
            // The ushort counts chips at 1.2288 MHz, so the largest value, 65535, lasts 65535 /
            // 1228800 s, about 53.333 ms, which is the top of the stated range.
            get { return stepDuration; }
            set { stepDuration = value; }
        }
        /// <summary>
        /// Size of each TxControlData step
        /// </summary>
        [Description("Size of each TxControlData step\r\n\nUnit of measure is number of 16bit words (1=16bit, 2=32bit)")]
        [PropertyOrder(7)]
        public ushort DataSize
        {
            get { return dataSize; }
            set { dataSize = value; }
        }
        /// <summary>
        /// Number of steps to transmit
        /// </summary>
        [Editor(typeof(DataLengthEditor), typeof(UITypeEditor))]
        [PropertyOrder(8)]
        [Description("Number of steps to transmit")]
        public ushort NumberOfSteps
        {
            get
            {
                // Returns ushort.MaxValue both when DataSize is 0 and when the array length is not
                // a whole multiple of it. For example, 6 words with DataSize 2 give 3 steps, while
                // 5 words give 65535.
                if (dataSize != 0)
                {
                    if (txControlData.Length%dataSize == 0)
                    {
                        return (ushort) (txControlData.Length/dataSize);
                    }
                    else
                    {
                        return ushort.MaxValue;
                    }
                }
                else
                {
                    return ushort.MaxValue;
                }
            }
        }

        [PropertyOrder(9)]
        [Description("RF chipset vendor agreed content\r\n\nsize of array is [NumberOfSteps]")]
        [Editor(typeof(CustomArrayEditor), typeof(UITypeEditor))]
        public ushort[] TxControlData
        {
            get
            {
                // This is skipped when dataSize is 0, so there is no division by zero. Otherwise
                // the static editor count is overwritten on every read, so it reflects whichever
                // instance was read last.
                if (dataSize != 0)
                {
                    DataLengthEditor.dataArrayCount = (ushort) (txControlData.Length/dataSize);
                }
                return txControlData;
            }
            set { txControlData = value; }
        }
    }
}
