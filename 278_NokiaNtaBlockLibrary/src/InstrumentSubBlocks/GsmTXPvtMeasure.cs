/*
 * Describes a GSM transmit power-versus-time measurement as an instrument extension. BlockSlot and
 * TimePoint are inputs shown in the property grid; TemplatePassPct and PowerAtTime are result
 * fields hidden from it with Browsable(false). Apart from the fixed extension type, every property
 * is a plain auto-property.
 */
using System;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.Utility;
using Nokia.NtaBlockLibrary.Parsing.IniParsing;

namespace Nokia.NtaBlockLibrary.InstrumentSubBlocks
{
    [TypeConverter(typeof(PropertySorter))]
    public class GsmTXPvtMeasure : InstrumentExtension
    {

        [PropertyOrder(1)]
        [Description("Used to identify which slots of the signal should be measured or if the measurement is on multiple sub blocks. " +
            "\r \n" + "If not defined the template of the first burst in the frame is measured")]
        public string BlockSlot { get; set; }
        
        [PropertyOrder(2)]
        [Description("Currently not supported.\r\n" +
            "Array of power measured at the given time. The time is relative to start of 1st symbol ( start t start ). " +
            "\r \n" + " This result is not available from all instruments. (Only PXI)")]
        public double[] TimePoint { get; set; }
        
        /// <summary>
        /// Result value; 0 until something assigns it.
        /// </summary>
        [Browsable(false)]
        public double TemplatePassPct { get; set; }
        

        /// <summary>
        /// Result array; null until assigned, and nothing here ties its length to TimePoint.
        /// </summary>
        [Browsable(false)]
        public double[] PowerAtTime { get; set; }
        
        public GsmTXPvtMeasure()
        {

        }
       /// <summary>
       /// Fixed tag identifying this extension type.
       /// </summary>
       [PropertyOrder(0)]
        public override InstrumentExtensionType InstrumentExtentionType
        {
            get { return InstrumentExtensionType.GsmTXPvtMeasure; }
        }

    }
}
