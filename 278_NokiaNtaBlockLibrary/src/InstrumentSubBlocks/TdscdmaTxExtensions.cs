/*
 * Defines two TD-SCDMA transmit measurement extensions. TdscdmaTXTimeMaskMeasure takes a BlockSlot
 * selector and reports TemplatePassPct. TdscdmaTXAclrMeasure takes BlockSlot plus
 * NoOfFollowingSteps and reports Aclr_Carrier_Power and a jagged Aclr array. Result properties are
 * hidden from the property grid with Browsable(false), and every data property is a plain
 * auto-property.
 */
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.Utility;
namespace Nokia.NtaBlockLibrary.InstrumentSubBlocks
{
    [TypeConverter(typeof(PropertySorter))]
    public class TdscdmaTXTimeMaskMeasure : InstrumentExtension
    {

        [PropertyOrder(0)]
        public override InstrumentExtensionType InstrumentExtentionType
        {
            get { return InstrumentExtensionType.TdscdmaTXTimeMaskMeasure; }
        }
        /// <summary>
        /// Null by default; nothing in this class applies the first-burst default, it only stores
        /// the string.
        /// </summary>
        [PropertyOrder(1)]
        [Description("Used to identify which slots of the signal should be measured or "+
            "if the measurement is on multiple sub blocks. "+
            "\r \n"+"If not defined the template of the first burst in the frame is measured")]
        public string BlockSlot
        {
            //Default is to use whats in the first Burst
            get;
            set;
        }
        
        /// <summary>
        /// Result value, 0 until assigned.
        /// </summary>
        [Browsable(false)]
        [Description("The resulting value is how big a percentage of the measured bursts complied with the specification.")]
        public double TemplatePassPct { get; set; }
        
    }
    [TypeConverter(typeof(PropertySorter))]
    public class TdscdmaTXAclrMeasure : InstrumentExtension
    {
        

        [PropertyOrder(0)]
        public override InstrumentExtensionType InstrumentExtentionType
        {
            get { return InstrumentExtensionType.TdscdmaTXAclrMeasure; }
        }

        [Description("Used to identify which slots of the signal should be measured or" +
            " if the measurement is on multiple sub blocks." +
            " \r \n" + "If not defined the template of the first burst in the frame is measured")]
        [PropertyOrder(1)]
        public string BlockSlot
        {
            //Default is to use whats in the first Burst
            get;
            set;
        }
        
        
        /// <summary>
        /// Unsigned, so it cannot be negative; it defaults to 0.
        /// </summary>
        [PropertyOrder(2)]
        [Description("Consequently measured steps.")]
        public uint NoOfFollowingSteps { get; set; }
        
        [Browsable(false)]
        [Description("power at carrier")]
        public double Aclr_Carrier_Power { get; set; }
        
        /// <summary>
        /// Jagged array left null here. Its shape is set by whoever assigns it, so the inner arrays
        /// may differ in length.
        /// </summary>
        [Browsable(false)]
        [Description("Measured result")]
        public double[][] Aclr { get; set; }
    }
}
