/*
 * Describes a CDMA2000 transmit-power request: a sequence of TX steps, each held for StepDuration
 * chips at a Q8 dBm level taken from the Power array, plus a spreading factor and a radio
 * configuration. It extends CdmaSubBlock, which carries band and channel, and reports a fixed
 * SubBlockType so callers can tell blocks apart. The step count is not stored but read from the
 * length of Power. Only the spreading factor is range-checked.
 */
using System;
using System.ComponentModel;
using  Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
  /// <summary>
  /// This class defines a Cdma2kTXDbmRequest.
  /// </summary>
  [TypeConverter(typeof(PropertySorter))]
  public sealed class Cdma2kTXDbmRequest : CdmaSubBlock
  {
    /// <summary>
    /// Duration of each step.
    /// </summary>
    private UInt16 stepDuration;
    /// <summary>
    /// Transmit Expected step power.
    /// </summary>
    private Int16[] power = new Int16[0];
    /// <summary>
    /// Spreading factor.
    /// </summary>
    private UInt16 spreadingFactor = 4;    
    /// <summary>
    /// CDMA2KRadio radio config.
    /// </summary>
    private Cdma2kRadio radioConfig = Cdma2kRadio.RC1;

    /// <summary>
    /// Initializes a new instance of the Cdma2kTXDbmRequest class.
    /// </summary>
    public Cdma2kTXDbmRequest()
      : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the Cdma2kTXDbmRequest class.
    /// </summary>
    /// <param name="rfBand">Expected Spectral RF channel.</param>
    /// <param name="channel">Expected Spectral frequency value.</param>
    private Cdma2kTXDbmRequest(Cdma2kBand rfBand, string channel)
      : base(rfBand, channel)
    {
    }

    /// <summary>
    /// Initializes a new instance of the Cdma2kTXDbmRequest class.
    /// </summary>
    /// <param name="rfBand">Expected Spectral RF channel.</param>
    /// <param name="channel">Expected Spectral frequency value.</param>
    /// <param name="spreadingFactor">Spreading factor.</param>
    /// <param name="radioConfig">CDMA2k Radio Config.</param>
    /// <param name="stepDuration">Duration of each step.</param>
    /// <param name="power">Step Power.</param>
    public Cdma2kTXDbmRequest(Cdma2kBand rfBand, string channel, UInt16 spreadingFactor, Cdma2kRadio radioConfig,
      UInt16 stepDuration, Int16[] power)
      : base(rfBand, channel)
    {
      // Band and channel are set again through the properties after the base constructor runs.
      // Because SpreadingFactor is assigned through its setter, an out-of-range factor makes this
      // constructor throw.
      this.RFBand = rfBand;
      this.Channel = channel;
      this.SpreadingFactor = spreadingFactor;
      this.RadioConfig = radioConfig;
      this.StepDuration = stepDuration;
      this.Power = power;
    }

    /// <summary>
    /// This method globalize and encapsulates the sub block type.
    /// </summary>
    /// <value>SubBlockType of Cdma2kTXDbmRequest.</value>
    [PropertyOrder(0)]
    public override SubBlockType SubBlockType
    {
      get { return SubBlockType.Cdma2kTXDbmRequest; }
    }

    /// <summary>
    /// This method globalize and encapsulates the spreading factor.
    /// </summary>
    /// <value>spreadingFactor.</value>
    [Description("Spreading Factor\r\n\nValid range: [4; 512]")]
    [PropertyOrder(3)]
    public UInt16 SpreadingFactor
    {
      get { return spreadingFactor; }
      set
      {
        // The bounds are inclusive, so 4 and 512 pass while 3 or 513 throw. The field default of 4
        // sits on the lower bound, so a new instance already holds a valid factor.
        UInt32 MIN = 4;
        UInt32 MAX = 512;
        if (value < MIN || value > MAX)
        {
          throw new ArgumentOutOfRangeException(string.Format("Range check: value={0} outside allowable range ({1}, {2})",
            value, MIN, MAX));
        }
        spreadingFactor = value;
      }
    }

    /// <summary>
    /// This method globalize and encapsulates the CDMA2K Radio config.
    /// </summary>
    /// <value>CDMA2KRadio.</value>
    [PropertyOrder(4)]
    [Description("CDMA2K Radio Config\r\n\n1=RC1, 2=RC2, 3=RC3, 4=RC4")]
    public Cdma2kRadio RadioConfig
    {
      get { return radioConfig; }
      set { radioConfig = value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the Step duration.
    /// </summary>
    /// <value>StepDuration.</value>
    [Description("Specifies the duration of time for each of the TX steps.\r\n\nUnit of measure: CDMA2K chip time (1/1.2288 *10^6) s)\r\nAvailable Range: [0;53.333]ms\r\nResolution: 1 / (1.2288*10^6) s/bit")]
    [PropertyOrder(5)]
    public UInt16 StepDuration
    {
      // Step length counts chips at 1.2288 MHz. The UInt16 maximum of 65535 chips is 65535 /
      // 1.2288e6 ≈ 53.333 ms, the upper bound in the description.
      get { return stepDuration; }
      set { stepDuration = value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the Number of samples.
    /// </summary>
    /// <value>NumberOfSteps.</value>
    [PropertyOrder(6)]
    [Description("Number of steps to transmit")]
    public UInt16 NumberOfSteps
    {
      // The count is derived from Power on every read, so it always matches the array. Power must
      // not be null here. An array longer than 65535 wraps in the UInt16 cast, so 65536 elements
      // would read as 0.
      get { return (UInt16)power.Length; }
    }

    /// <summary>
    /// This method globalize and encapsulates the Power array.
    /// </summary>
    /// <value>Power Array.</value>
    [Description("Step Power [dBm]\r\n\nInterpreted value = Value (Q8)\r\nAvailable Range: [-128.996 ,127.996] dBm\r\nResolution:  1/256 dBm/bit\r\nArray Size: [number of steps]")]
    [PropertyOrder(7)]
    [TypeConverter(typeof(Q8dBmTypeConverter))]
    public Int16[] Power
    {
      // The array reference is stored as given, so later changes to the caller's array change the
      // steps too. Each element is Q8; for example, 23 dBm is 5888.
      get { return power; }
      set { power = value; }
    }
  }
}
