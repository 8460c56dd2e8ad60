/*
 * Tells the instrument to wait until the received TD-SCDMA signal on the given band and channel
 * rises above a Q8 trigger level, giving up after a timeout counted in 5 ms units. Band and
 * channel live in TdScdmaSubBlock, which the constructors fill from either a TdScdmaBand value or
 * a band string. Trigger level and timeout are stored as given, and the RF path can only be set
 * through its property.
 */
using System;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.Utility;
using Nokia.NtaBlockLibrary.UISupport;
using System.Runtime.Serialization;

namespace Nokia.NtaBlockLibrary
{
  /// <summary>
  /// This class defines an TdScdmaRXWaitRequest.
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(PropertySorter))]
  public sealed class TdScdmaRXWaitRequest : TdScdmaSubBlock, ISerializable
  {
    /// <summary>
    /// Id of the sub block in the NTA RF test server's messages.
    /// </summary>
    public const ushort SUBBLOCK_ID = 0x1019;

    /// <summary>
    /// Time out value.
    /// </summary>
    [NonSerialized]
    private ushort timeout;
    /// <summary>
    /// Expect Signal Trigger Level.
    /// </summary>
    private short triggerLevel;
    /// <summary>
    /// Signal RF Path
    /// </summary>
    private RFSignalPath rfSignalPath;

    /// <summary>
    /// Initializes a new instance of the TdScdmaRXWaitRequest class.
    /// </summary>
    public TdScdmaRXWaitRequest() 
      : base()
    { 
    }
    
    /// <summary>
    /// Initializes a new instance of the TdScdmaRXWaitRequest class.
    /// </summary>
    /// <param name="rfBand">Expected TD-SCDMA Spectral RF channel.</param>
    /// <param name="channel">Expected Spectral frequency value.</param>
    private TdScdmaRXWaitRequest(TdScdmaBand rfBand, string channel)
      : base(rfBand,channel)
    {
    }

    /// <summary>
    /// Initializes a new instance of the TdScdmaRXWaitRequest class.
    /// </summary>
    /// <param name="rfBand">Expected TD-SCDMA Spectral RF channel.</param>
    /// <param name="channel">Expected Spectral frequency value.</param>
    /// <param name="triggerLevel">Expected Signal Trigger Level.</param>
    /// <param name="timeout">Time out value.</param>
    public TdScdmaRXWaitRequest(TdScdmaBand rfBand, string channel, short triggerLevel, ushort timeout)
      : base(rfBand,channel)
    {
      // The constructors leave RFSignalPath untouched, so it keeps the enum's zero value, which
      // the description labels MainPath, until it is set.
      this.TriggerLevel = triggerLevel;
      this.Timeout = timeout;
    }

    /// <summary>
    /// Initializes a new instance of the TdScdmaRXWaitRequest class.
    /// </summary>
    /// <param name="strRFBand">Expected TD-SCDMA Spectral RF channel in String format.</param>
    /// <param name="channel">Expected Spectral frequency value.</param>
    /// <param name="triggerLevel">Expected Signal Trigger Level.</param>
    /// <param name="timeout">Time out value.</param>
    public TdScdmaRXWaitRequest(string strRFBand, string channel, short triggerLevel, ushort timeout)
      : base(strRFBand, channel)
    {
      // Differs from the previous constructor only in handing the band to the base constructor as
      // a string.
      this.TriggerLevel = triggerLevel;
      this.Timeout = timeout;
    }

    /// <summary>
    /// This method globalize and encapsulates the TdScdmaRXWaitRequest sub block type.
    /// </summary>
    /// <value> The sub block type.</value>
    [PropertyOrder(0)]
    public override SubBlockType SubBlockType
    {
      get { return SubBlockType.TdScdmaRXWaitRequest; }
    }

    /// <summary>
    /// This method globalize and encapsulates the Signal RF Path.
    /// </summary>
    /// <value> Property that globalizes and encapsulates the Signal RF Path.</value>
    [Description("RF Signal Path\r\n\n0: MainPath\r\n1: DiversityPath")]
    [PropertyOrder(3)]
    public RFSignalPath RFSignalPath
    {
      get { return rfSignalPath; }
      set { rfSignalPath = value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the Expect Signal Trigger Level.
    /// </summary>
    /// <value> Property that globalizes and encapsulates the Expect Signal Trigger Level.</value>
    [TypeConverter(typeof(Q8dBmTypeConverter))]
    [Description("Expected signal level at the device antenna, wait occurs until level exceeds this level.\r\nInterpreted value = Value (Q8)\r\nAvailable Range: [-128.000 ,127.996] dBm\r\nResolution:  1/256 dBm/bit")]
    [PropertyOrder(4)]
    public short TriggerLevel
    {
      // Q8 dBm; per the description, the wait ends once the level exceeds this value. For example,
      // -85 dBm is -21760, and the short range covers -128.000 to 127.996 dBm.
      get { return triggerLevel; }
      set { triggerLevel = value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the Timeout.
    /// </summary>
    /// <value> Property that globalizes and encapsulates the Timeout.</value>
    [PropertyOrder(5)]
    [Description("Timeout, the maximum time to wait for the signal level to exceed TriggerLevel\r\n\nAvailable range: [0, 327.68] s\r\nResolution: 5ms/bit\r\nUnit of measure: TD-SCDMA frame time.")]
    public ushort Timeout
    {
      // Each unit is 5 ms, the same as Constant.tdscdmaSubFrameTimeSec. The maximum of 65535 units
      // is 327.675 s, shown as 327.68 s in the description.
      get { return timeout; }
      set { timeout = value; }
    }

    #region ISerializable Members

    public new void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);

      info.AddValue("timeout", timeout);
      info.AddValue("triggerLevel", triggerLevel);
      info.AddValue("rfSignalPath", rfSignalPath);
    }

    private TdScdmaRXWaitRequest(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      timeout = info.GetUInt16("timeout");
      triggerLevel = info.GetInt16("triggerLevel");
      rfSignalPath = (RFSignalPath)info.GetValue("rfSignalPath", typeof(RFSignalPath));
    }

    #endregion
  }
}
