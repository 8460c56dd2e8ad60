using System;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary.InstrumentSubBlocks
{
    /// <summary>
    /// Kinds of instrument extensions that the library defines.
    /// </summary>
    public enum InstrumentExtensionType
    {
        AudioCWSignal,
        AudioThdMeasure,
        CONF_EXT_CAPABILITY_REQ,
        GsmTXOrfsMeasure,
        GsmTXPvtMeasure,
        LteTXSemMeasure,
        RXArbFile,
        TdscdmaTXAclrMeasure,
        TdscdmaTXTimeMaskMeasure,
        WcdmaTXEvmMeasure,
        WcdmaTXObwMeasure,
    }

    /// <summary>
    /// Settings for the measuring instrument that go with a sub block.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public abstract class InstrumentExtension
    {
        /// <summary>
        /// Gets the type of the instrument extension.
        /// </summary>
        [PropertyOrder(0)]
        public abstract InstrumentExtensionType InstrumentExtentionType { get; }
    }
}
