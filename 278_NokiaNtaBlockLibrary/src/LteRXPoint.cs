/*
 * Holds one expected LTE receive point (band, channel, RF path, Q8 level and a sample-count time)
 * as plain properties, which a property grid shows in PropertyOrder sequence through
 * PropertySorter. The constructors only copy their arguments into the properties. The two helper
 * methods turn the raw level and time into dBm and milliseconds. No value is validated, so any
 * short or uint is accepted.
 */
using System;
using System.ComponentModel;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.Utility;

namespace Nokia.NtaBlockLibrary
{
  /// <summary>
  /// Defines a LteRXPoint.
  /// </summary>
  [TypeConverter(typeof(PropertySorter))]
  public class LteRXPoint
  {
    /// <summary>
    /// Expected Signal RF channel.
    /// </summary>
    private LteBand rfBand;

    /// <summary>
    /// Expected Signal frequency value.
    /// </summary>
    private string channel;

    /// <summary>
    /// Expected Signal level.
    /// </summary>
    private short level;

    /// <summary>
    /// Expected Signal received time.
    /// </summary>
    private uint time;

    /// <summary>
    /// Signal RF Path
    /// </summary>
    private RFSignalPath rfSignalPath;

    /// <summary>
    /// This method globalizes band signal.
    /// </summary>
    /// <value>Radio Frequency Band.</value>
    [PropertyOrder(10)]
    [Description("Band\r\n\n0=band_I, 1=band_II, 2=band_III, ...")]
    public LteBand RFBand
    {
      get 
      { 
        return rfBand; 
      }
      set 
      { 
        rfBand = value; 
      }
    }

    /// <summary>
    /// This method globalizes and encapsulates the EXpected signal frequency.
    /// </summary>
    /// <value> Property that globalizes and encapsulates the EXpected signal frequency.</value>
    [PropertyOrder(20)]
    [Description("LTE channel\r\n\n3gpp E-UTRA\r\n")]
    public string Channel
    {
      // Channel is free text: nothing here checks that it is a valid E-UTRA channel number, and
      // null is stored as is.
      get 
      { 
        return channel; 
      }
      set 
      { 
        channel = value; 
      }
    }

    /// <summary>
    /// This method globalizes and encapsulates the Signal RF Path.
    /// </summary>
    /// <value> Property that globalizes and encapsulates the Signal RF Path.</value>
    [Description("RF Signal Path\r\n\n0: MainPath\r\n1: DiversityPath")]
    [PropertyOrder(30)]
    public RFSignalPath RFSignalPath
    {
      get { return rfSignalPath; }
      set { rfSignalPath = value; }
    }
    
    /// <summary>
    /// This method globalizes and encapsulates the expected Signal level.
    /// </summary>
    /// <value> Property that globalizes and encapsulates the expected Signal level.</value>
    [PropertyOrder(40)]
    [TypeConverter(typeof(Q8dBmTypeConverter))]
    [Description("Expected level [dBm]\r\n\nInterpreted value = Value (Q8)\r\nAvailable Range: [-128.996 ,127.996] dBm\r\nResolution:  1/256 dBm/bit")]
    public short Level
    {
      // Level is raw Q8, the dBm value times 256, so -50 dBm is stored as -12800. The short range
      // gives -32768 / 256 = -128.0 dBm up to 32767 / 256 ≈ 127.996 dBm.
      get 
      { 
        return level; 
      }
      set 
      { 
        level = value; 
      }
    }
    
    /// <summary>
    /// This method globalizes and encapsulates Expected the received time.
    /// </summary>
    /// <value> Property That globalizes and encapsulates Expected the received time.</value>
    [Description("Unit of measure: LTE Sample rate 1.92MHz \r\nAvailable Range: [0, 2236.96] s \r\nResolution: 1/1.92*10^6 s/bit")]
    [PropertyOrder(50)]
    public uint Time
    {
      // Time counts LTE samples at 1.92 MHz. The full uint range, 4294967296 / 1.92e6 ≈ 2236.96 s,
      // is where the description's upper bound comes from.
      get 
      { 
        return time; 
      }
      set 
      { 
        time = value; 
      }
    }

    /// <summary>
    /// Initializes a new instance of the LteRXPoint class.
    /// </summary>
    public LteRXPoint()
    {
    }

    /// <summary>
    /// Initializes a new instance of the LteRXPoint class.
    /// </summary>
    /// <param name="rfBand">Expected Signal RF channel.</param>
    /// <param name="channel">Expected Signal frequency value.</param>
    /// <param name="level">Expected Signal level.</param>
    /// <param name="time">Expected Signal received time.</param>
    /// <param name="rfSignalPath">Signal RF Path</param>
    public LteRXPoint(LteBand rfBand, string channel, short level, uint time, RFSignalPath rfSignalPath)
    {
      try
      {
        // Each argument goes through its property setter, and the setters store the value
        // unchanged. Any exception is rethrown wrapped, with the original kept as the inner
        // exception.
        this.RFBand = rfBand;
        this.Channel = channel;
        this.Level = level;
        this.Time = time;
        this.RFSignalPath = rfSignalPath;
      }
      catch (Exception ex)
      {
        throw new Exception("creating GsmRXPoint object", ex);
      }
    }

    /// <summary>
    /// Initializes a new instance of the LteRXPoint class.
    /// </summary>
    /// <param name="strRFBand">Expected Signal RF channel in String format.</param>
    /// <param name="channel">Expected Signal frequency value.</param>
    /// <param name="level">Expected Signal level.</param>
    /// <param name="time">Expected Signal received time.</param>
    /// <param name="rfSignalPath">Signal RF Path</param>
    public LteRXPoint(string strRFBand, string channel, short level, uint time, RFSignalPath rfSignalPath)
    {
      this.RFBand = (LteBand)Enum.Parse(typeof(LteBand), strRFBand, true);
      this.Channel = channel;
      this.Level = level;
      this.Time = time;
      this.RFSignalPath = rfSignalPath;
    }
    /// <summary>
    /// The method used to represent the current Object State.
    /// </summary>
    /// <returns>String instance is returned.</returns>
    public override string ToString()
    {
      if (this != null)
      {
        // The summary shows the raw Q8 level rather than dBm and leaves out time and RF path, so a
        // -50 dBm point prints expected level=-12800.
        return string.Format("Band {0}, channel#{1}, expected level={2}", this.rfBand, this.channel, this.level);
      }

      return base.ToString();
    }

    /// <summary>
    /// This method is used to convert Level in dBm values.
    /// </summary>
    /// <returns>Returns dBm level.</returns>
    public double GetLevelInDbm()
    {
      // Passes the raw Q8 level to NumberConversions.ConvertQ8ToDouble, the same conversion
      // WcdmaRXPoint uses.
      return NumberConversions.ConvertQ8ToDouble(level);
    }

    /// <summary>
    /// This method is used to convert time in millisecond.
    /// </summary>
    /// <returns>Retruns the time in millisecond.</returns>
    public double GetTimeInMilliseconds()
    {
      // Divides the raw count by the 1.92 MHz sample rate and then multiplies by 1000; for example,
      // time = 1000 gives 1000 / 1920000 × 1000 ≈ 0.521 ms. The product is computed in double,
      // so no uint value can overflow.
      return time / 1920000.0 * 1000;
    }
  }
}
