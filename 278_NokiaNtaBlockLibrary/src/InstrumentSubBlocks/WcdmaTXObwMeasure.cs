/*
 * Describes a WCDMA occupied bandwidth measurement as an instrument extension. Its settings are
 * block slot, step count, and duration and offset in 3.84 MHz ticks, plus an occupied bandwidth
 * result that is hidden from property browsing. All members are auto-properties without checks.
 */
using Nokia.NtaBlockLibrary.UISupport;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Nokia.NtaBlockLibrary.InstrumentSubBlocks
{
    /// <summary>
    /// This sub block is used for measuring the occupied bandwidth w/ a S-Slot
    /// </summary>
	[TypeConverter(typeof(PropertySorter))]
	public class WcdmaTXObwMeasure : InstrumentExtension
	{
        [PropertyOrder(0)]
        public override InstrumentExtensionType InstrumentExtentionType
        {
            get {
                return InstrumentExtensionType.WcdmaTXObwMeasure;
            }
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
        [Description("Consequently measured steps.")]
        public uint NoOfFollowingSteps
        {
            get;
            set;
        }
        /// <summary>
        /// 3840 ticks equal 1 ms, and a ushort caps the duration at 65535 ticks, about 17.07 ms.
        /// </summary>
        [PropertyOrder(3)]
        [Description("Duration in 3.84MHz clock ticks.")]
        public ushort MeasurementDuration
        {
            get;
            set;
        }
        /// <summary>
        /// Uses the same tick unit as the duration, so an offset of 1920 means 0.5 ms.
        /// </summary>
        [PropertyOrder(4)]
        [Description("Measurement start offset in 3.84 MHz clock ticks.")]
        public ushort MeasurementOffset
        {
            get;
            set;
        }

        [Browsable(false)]
        [Description("Measure occupied bandwidth.")]
        public int OccupiedBandwith { get; set; }
	}
}
