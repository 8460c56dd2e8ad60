using System.Collections.Generic;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// An ADC channel to read in an energy management measurement, averaged over a number of samples.
    /// </summary>
    public class EmAdcChannelReading
    {
        public EmAdcLogicalChannel ADCLogicalChannel { get; set; }

        public ushort NumOfAverages { get; set; }
    }

    /// <summary>
    /// Request sub block of an energy management ADC measurement in a charge mode.
    /// </summary>
    public sealed class EmAdcRawMeasureRequest : SubBlock
    {
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.EmAdcRawMeasureRequest; }
        }

        public EmChargeMode ChargeMode { get; set; }

        /// <summary>Gets or sets the time (ms) to measure.</summary>
        public ushort Time { get; set; }

        public List<EmAdcChannelReading> AdcChannelReadings { get; set; }
    }
}
