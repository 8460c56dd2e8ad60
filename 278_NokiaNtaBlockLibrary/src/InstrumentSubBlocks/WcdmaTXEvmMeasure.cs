/*
 * Attaches a WCDMA TX EVM measurement to a sub block. Visible properties choose which slots, how
 * many following steps and what start offset to measure. Offsets and durations count 3.84 MHz
 * ticks, so 3840 is 1 ms and the UInt16 maximum of 65535 is about 17.07 ms. Hidden double
 * properties, which the grid does not show, hold RMS and peak EVM, IQ origin offset, and frequency
 * error in ppm and Hz. All values are plain auto-properties with no checks.
 */
using System;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.Utility;
using Nokia.NtaBlockLibrary.InstrumentSubBlocks;


namespace Nokia.NtaBlockLibrary.InstrumentSubBlocks
{
  /// <summary>
  /// This class Extend the WCDMA block types instance of this to perform Tx Evm type of measurements.
  /// </summary>
  [TypeConverter(typeof(PropertySorter))]
  public class WcdmaTXEvmMeasure : InstrumentExtension
  {
    /// <summary>
    /// Used to identify which slots of the signal should be measured or if the measurement is on multiple sub blocks. \r 
    /// If not defined the template of the first burst in the frame is measured.
    /// </summary>
    /// <value>BlockSlot of Wcdma Tx Evm Measure.</value>
    [Description("Used to identify which slots of the signal should be measured or if the measurement is on multiple sub blocks. \r \n" +
     "If not defined the template of the first burst in the frame is measured")]
    [PropertyOrder(1)]
    public string BlockSlot { get; set; }
    /// <summary>
    /// Consequently measured steps.
    /// </summary>
    /// <value>NoOfFollowingSteps.</value>
    [PropertyOrder(2)]
    [Description("Consequently measured steps.")]
    public UInt32 NoOfFollowingSteps { get; set; }
    /// <summary>
    /// Currently not supported. Derived from StepDuration from the Sub block it attached to. Duration in 3.84MHz clock ticks.
    /// </summary>
    /// <value>Duration of Wcdma(R)(S)Tx Evm template</value>
    [PropertyOrder(3)]
    [Description("Currently not supported. Derived from StepDuration from the Sub block it attached to. Duration in 3.84MHz clock ticks.")]
    public UInt16 MeasurementDuration { get; set; }
    /// <summary>
    /// Measurement start offset in 3.84 MHz clock ticks.
    /// </summary>
    /// <value>The measurement offset.</value>
    [Description("Measurement start offset in 3.84 MHz clock ticks.")]
    [PropertyOrder(4)]
    public UInt16 MeasurementOffset { get; set; }

    /// <summary>
    /// Maximum RMS EVM.
    /// </summary>
    [Browsable(false)]
    public double MaxRmsEvm { get; set; }
    /// <summary>
    /// Maximum peak EVM.
    /// </summary>
    [Browsable(false)]
    public double MaxPeakEvm { get; set; }

    /// <summary>
    /// IQ origin offset.
    /// </summary>
    [Browsable(false)]
    public double IqOriginOffset { get; set; }

    /// <summary>
    /// Frequency error.
    /// </summary>
    [Browsable(false)]
    public double FrequencyErrorPpm { get; set; }

    /// <summary>
    /// Frequency error.
    /// </summary>
    [Browsable(false)]
    public double FrequencyErrorHz { get; set; }

    /// <summary>
    /// Initializes a new instance WcdmaTXEvmMeasure.
    /// </summary>
    public WcdmaTXEvmMeasure()
      : base()
    {
    }
    /// <summary>
    /// Sets and gets the InstrumentExtentionType(WcdmaTXEvmMeasure).
    /// </summary>
    /// <value>Instrument Extention Type</value>
    [PropertyOrder(0)]
    public override InstrumentExtensionType InstrumentExtentionType
    {
      // The type is constant per class, so any instance identifies as WcdmaTXEvmMeasure whatever
      // its property values.
      get { return InstrumentExtensionType.WcdmaTXEvmMeasure; }
    }
}

}
