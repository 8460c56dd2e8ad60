/*
 * Describes an LTE TX SEM measurement as an instrument extension. The block slot, the count of
 * following sub frames and the frequency segments to measure are settings, while TemplatePassPct
 * and SegmentPower hold results and are hidden from property browsing. All members are
 * auto-properties with no checks.
 */
using Nokia.NtaBlockLibrary.UISupport;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Nokia.NtaBlockLibrary.InstrumentSubBlocks
{
    /// <summary>
    /// This sub block is used for measuring the SEM
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    public class LteTXSemMeasure : InstrumentExtension
    {
        [PropertyOrder(0)]
        public override InstrumentExtensionType InstrumentExtentionType
        {
            get { return InstrumentExtensionType.LteTXSemMeasure; }
        }

        [PropertyOrder(1)]
        [Description("Used to identify which slots of the signal should be measured " +
            "or if the measurement is on multiple sub blocks. " +
            "\r \n" +
            "If not defined the template of the first burst in the frame is measured")]
        public string BlockSlot
        {
            get;
            set;
        }

        [PropertyOrder(2)]
        [Description("Consequently measured sub frames.")]
        public uint NoOfFollowingSubFrames
        {
            get;
            set;
        }

        /// <summary>
        /// A null or empty array is accepted, and values outside 1 to 9 are not rejected here.
        /// </summary>
        [PropertyOrder(3)]
        [Description("Frequency segments to measure. n = {1,2,3,4,5,6,7,8,9}")]
        public ushort[] Segments { get; set; }

        [Browsable(false)]
        public double TemplatePassPct { get; set; }

        /// <summary>
        /// A jagged array, so each inner array may have its own length.
        /// </summary>
        [Browsable(false)]
        public double[][] SegmentPower { get; set; }
    }
}
