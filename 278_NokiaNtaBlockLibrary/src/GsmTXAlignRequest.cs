/*
 * Requests a GSM transmit alignment on a band and channel held by GsmSubBlock, with a measurement
 * duration and a calibration bit pattern that selects vendor calibrations. Both values are stored
 * unchecked through plain properties, and the sub block reports a fixed SubBlockType.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
  /// <summary>
  /// Defines a GsmTXAlignRequest .
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(PropertySorter))]
  public sealed class GsmTXAlignRequest : GsmSubBlock, ISerializable
  {
    /// <summary>
    /// The measurement duration.
    /// </summary>
    private UInt16 duration;
    
    /// <summary>
    /// Calibration bit pattern.
    /// </summary>
    private UInt16 configPattern;

    /// <summary>
    /// Initializes a new instance of the GsmTXAlignRequest class.
    /// </summary>
    public GsmTXAlignRequest()
    { 
    }

    /// <summary>
    /// Initializes a new instance of the GsmTXAlignRequest class with rfband and simplereference.
    /// </summary>
    /// <param name="rfBand">Band of the radio frequency.</param>
    /// <param name="channel">Value of the channle.</param>
    private GsmTXAlignRequest(GsmBand rfBand, string channel)
      : base(rfBand, channel)
    {
    }

    /// <summary>
    /// Initializes a new instance of the GsmTXAlignRequest class.
    /// </summary>
    /// <param name="rfBand">Band of the radio frequency.</param>
    /// <param name="channel">Value of the channle.</param>
    /// <param name="duration">The measurement duration.</param>
    /// <param name="configPattern">Calibration bit pattern ,vendor specified calibrations, can include self calibrations. </param>
    public GsmTXAlignRequest(GsmBand rfBand, string channel, UInt16 duration, UInt16 configPattern)
      : base(rfBand, channel)
    {
      // Duration and pattern are set through the properties after the base constructor has stored
      // band and channel.
      this.Duration = duration;
      this.ConfigPattern = configPattern;
    }

    /// <summary>
     /// This method globalize and encapsulates the sub block type as GsmTXAlignRequest.
     /// </summary>
    /// <value>The SubBlockType.</value>
    [PropertyOrder(0)]
    public override SubBlockType SubBlockType
    {
      get { return SubBlockType.GsmTXAlignRequest; }
    }

    /// <summary>
    /// This method globalize and encapsulates the measurement duration.
    /// </summary>
    /// <value>The Duration.</value>
    [Description("Duration for which measurement is to be made\r\n\nUnit of measure: Duration in 3.84 MHz clock ticks\r\n")]
    [PropertyOrder(3)]
    public UInt16 Duration
    {
      // Duration counts 3.84 MHz ticks of about 0.26 µs each, so 3840 is 1 ms and the UInt16
      // maximum of 65535 is about 17.07 ms.
      get { return duration; }
      set { duration = value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the Calibration bit pattern.
    /// </summary>
    /// <value>The ConfigPattern.</value>
    [PropertyOrder(4)]
    [Description("Calibration bit pattern ,vendor specified calibrations, can include self calibrations")]
    public UInt16 ConfigPattern
    {
      // The pattern is a bit field passed through untouched; no bits are checked or combined here.
      get { return configPattern; }
      set { configPattern = value; }
    }

    #region ISerializable Members

    public new void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);

      info.AddValue("duration", duration);
      info.AddValue("configPattern", configPattern);
    }

    private GsmTXAlignRequest(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      duration = info.GetUInt16("duration");
      configPattern = info.GetUInt16("configPattern");
    }

    #endregion
  }
}
