/*
 * Holds the settings for a GSM TX ORFS measurement run by an instrument (which slots to measure,
 * how many bursts to average or peak-hold, and which offset frequencies to read), plus two
 * three-level arrays for the modulation and switching spectrum results. The extension reports its
 * kind through the overridden InstrumentExtentionType, and the PropertyOrder attributes rank the
 * editable properties from 0 to 3.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary.InstrumentSubBlocks
{
    [TypeConverter(typeof(UISupport.PropertySorter))]
    public class GsmTXOrfsMeasure : InstrumentExtension
    {
        [PropertyOrder(1)]
        [Description("Used to identify which slots of the signal should be measured or if the measurement is on multiple sub blocks. \r \nIf not defined the template of the first burst in the frame is measured")]
        public string BlockSlot { get; set; }

        [PropertyOrder(2)]
        [Description("In measurement of spectrum due to:\r\nModulation: This gives the amount of bursts that are averaged for the measurement averaged. \r\nSwitching: This gives the amount of bursts that used in peak-hold for the measurement.")]
        public uint NoOfFollowingBursts { get; set; }

        [PropertyOrder(3)]
        [Description("This array [f0, f1, f2 … fn] is used to select what offset frequency the instrument should measure. \r\nPossible values are: 100, 200, 250, 400, 600, 800, 1200, 1600 and 1800 (KHz) ")]
        public int[] OffsetFrequencies { get; set; }

        /// <summary>
        /// This is result data rather than input. Browsable(false) keeps the jagged array out of
        /// property grids, and nothing in this class fills it.
        /// </summary>
        [Browsable(false)]        
        public double[][][] ModulationSpectrum { get; set; }

        [Browsable(false)]        
        public double[][][] SwitchingSpectrum { get; set; }
        
        public GsmTXOrfsMeasure()
        {
        }

        [PropertyOrder(0)]
        public override InstrumentExtensionType InstrumentExtentionType
        {
            get { return InstrumentExtensionType.GsmTXOrfsMeasure; }
        }

    }
}
