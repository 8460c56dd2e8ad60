/*
 * Holds one expected WCDMA receive point (band, UARFCN channel, RF path, Q8 level and a chip-count
 * time) for property-grid editing and binary serialization. Serialization is custom: GetObjectData
 * writes five named values and the private serialization constructor reads the same names back, so
 * the two must change together. ToString and the two Get methods convert the raw level and time
 * for display or comparison.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Runtime.Serialization;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.Utility;

namespace Nokia.NtaBlockLibrary
{
  /// <summary>
  /// Defines a WcdmaRXPoint.
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(PropertySorter))]
  public class WcdmaRXPoint : ISerializable
  {
    /// <summary>
    /// Expected Signal RF channel.
    /// </summary>
    [NonSerialized]
    private WcdmaBand rfBand;

    /// <summary>
    /// Expected Signal frequency value.
    /// </summary>
    private string channel;

    /// <summary>
    /// Expected Signal level.
    /// </summary>
    private short level;

    /// <summary>
    /// Expected Signal time.
    /// </summary>
    private uint time;

    /// <summary>
    /// Signal RF Path
    /// </summary>
    private RFSignalPath rfSignalPath;

    /// <summary>
    /// This method globalizes  the EXpected signal RF channel.
    /// </summary>
    /// <value>The  Radio Frequency Band.</value>
    [PropertyOrder(1)]
    public WcdmaBand RFBand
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
    /// <value> The expected Signal frequency.</value>
    [PropertyOrder(2)]
    public string Channel
    {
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
    [PropertyOrder(3)]
    public RFSignalPath RFSignalPath
    {
      get 
      { 
        return rfSignalPath; 
      }
      set 
      { 
        rfSignalPath = value; 
      }
    }

    /// <summary>
    /// This method globalizes and encapsulates the expected Signal level.
    /// </summary>
    /// <value> Property that globalizes and encapsulates the expected Signal level.</value>
    [TypeConverter(typeof(Q8dBmTypeConverter))]
    [Description("Expected level at the device antenna [dBm]\r\n\nInterpreted value = Value (Q8)\r\nAvailable Range: [-128.996 ,127.996] dBm\r\nResolution:  1/256 dBm/bit")]
    [PropertyOrder(4)]
    public short Level
    {
      // Raw Q8: dBm × 256, so -70 dBm is stored as -17920, within about -128 to +127.996 dBm.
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
    [Description("Sync on time\r\n\nW-CDMA chip time 1/3.84MHz\r\nAvailable Range: [0, 1118] s\r\nResolution: 1/3.84*10^6 s/bit")]
    [PropertyOrder(5)]
    public uint Time
    {
      // Time counts WCDMA chips at 3.84 MHz. The uint maximum, 4294967296 / 3.84e6 ≈ 1118.48 s,
      // gives the range in the description.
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
    /// Initializes a new instance of the WcdmaRXPoint class.
    /// </summary>
    public WcdmaRXPoint() 
    { 
    }

    /// <summary>
    /// Initializes a new instance of the WcdmaRXPoint class.
    /// </summary>
    /// <param name="rfBand">Expected Signal RF channel.</param>
    /// <param name="channel">Expected Signal frequency value.</param>
    /// <param name="level">Expected Signal level.</param>
    /// <param name="time">Expected Signal received time.</param>
    /// <param name="rfSignalPath">Signal RF Path</param>
    public WcdmaRXPoint(WcdmaBand rfBand, string channel, short level, uint time, RFSignalPath rfSignalPath)
    {
      this.RFBand = rfBand;
      this.Channel = channel;
      this.Level = level;
      this.Time = time;
      this.RFSignalPath = rfSignalPath;
    }

    /// <summary>
    /// Called when getting the Object data
    /// </summary>
    /// <param name="info">SerializationInfo</param>
    /// <param name="context">StreamingContext</param>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The class implements ISerializable, so formatters store only what is added here, and
      // rfBand is written even though its field is marked NonSerialized. Note that the level is
      // stored under the key expectedLevel, not level.
      info.AddValue("rfBand", this.rfBand);
      info.AddValue("channel", this.channel);
      info.AddValue("expectedLevel", this.level);
      info.AddValue("time", this.time);
      info.AddValue("rfSignalPath", this.rfSignalPath);
    }

    /// <summary>
    /// Initializes a new instance of the WcdmaRXPoint class from serialized data.
    /// </summary>
    /// <param name="info">SerializationInfo</param>
    /// <param name="context">StreamingContext</param>
    private WcdmaRXPoint(SerializationInfo info, StreamingContext context)
    {
      // Reads back the keys written by GetObjectData, using typed getters for the primitive
      // values. If the stream lacks any key, the matching call throws SerializationException.
      rfBand = (WcdmaBand)info.GetValue("rfBand", typeof(WcdmaBand));
      channel = info.GetString("channel");
      level = info.GetInt16("expectedLevel");
      time = info.GetUInt32("time");
      rfSignalPath = (RFSignalPath)info.GetValue("rfSignalPath", typeof(RFSignalPath));
    }

    /// <summary>
    /// The method used to represent the current Object State.
    /// </summary>
    /// <returns>String instance is returned.</returns>
    public override string ToString()
    {
      if (this != null)
      {
        // level / 256 is integer division and truncates toward zero, so -12800 prints -50dBm, and
        // -12900 (about -50.39 dBm) also prints -50dBm. Use GetLevelInDbm for fractional values.
        return string.Format("Band {0}, channel#{1}, expected level={2}dBm",
            this.rfBand, this.channel, this.level / 256);
      }

      return base.ToString();
    }

    /// <summary>
    /// This method is used to convert Level in dBm values.
    /// </summary>
    /// <returns>Returns dBm level.</returns>
    public double GetLevelInDbm()
    {
      // Uses the same NumberConversions Q8 conversion as LteRXPoint, so both point types report
      // levels alike.
      return NumberConversions.ConvertQ8ToDouble(level);
    }

    /// <summary>
    /// This method is used to convert time in millisecond.
    /// </summary>
    /// <returns>Retruns the time in millisecond.</returns>
    public double GetTimeInMilliseconds()
    {
      // Converts the raw WCDMA chip count at 3.84 MHz: the count divided by 3840000 times 1000,
      // so time = 10000 gives about 2.604 ms. The double result cannot overflow for any uint.
      return time / 3840000.0 * 1000;
    }
  }
}
