using System.Collections.Generic;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// The result of one ADC channel in an energy management measurement.
    /// </summary>
    public class EmAdcReading
    {
        public EmAdcLogicalChannel ADCLogicalChannel { get; set; }

        public int AdcResult { get; set; }
    }

    /// <summary>
    /// Response sub block of an energy management ADC measurement: one reading per requested channel.
    /// </summary>
    public sealed class EmAdcRawMeasureResponse : ResponseSubBlock
    {
        private readonly List<EmAdcReading> adcReadings = new List<EmAdcReading>();

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.EmAdcRawMeasureResponse; }
        }

        public List<EmAdcReading> AdcReadings
        {
            get { return adcReadings; }
        }
    }
}
