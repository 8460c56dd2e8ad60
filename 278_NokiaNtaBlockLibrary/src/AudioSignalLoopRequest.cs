/*
 * Configures an audio loop from one or more input microphones to one or more output routes, with
 * an output gain and a run time in milliseconds. The two channel selections are flag enums, edited
 * in the property grid with FlagEnumUIEditor. XML serialization skips the enums and writes their
 * UInt16 mirror properties under the element names InputChannel and OutputChannel. Both views read
 * and write the same fields, so setting either one updates the other.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using Nokia.NtaBlockLibrary.UISupport;

namespace Nokia.NtaBlockLibrary
{
  /// <summary>
  /// This class defines AudioSignalLoopRequest.
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(PropertySorter))]
  public sealed class AudioSignalLoopRequest : SubBlock, ISerializable
  {
    /// <summary>
    /// Input audio channel.
    /// </summary>
    [NonSerialized]
    private AudioInputChannel inputChannel;
    /// <summary>
    /// The output audio route for the loop
    /// </summary>
    private AudioOutputChannel outputChannel;
    /// <summary>
    /// Gain setting of audio output
    /// </summary>
    private UInt16 outputGain;
    /// <summary>
    /// Time for block execution
    /// </summary>
    private UInt16 time;

    /// <summary>
    /// Initializes a new instance of the AudioSignalLoopRequest class.
    /// </summary>
    public AudioSignalLoopRequest()
      : base()
    { 
    }

    /// <summary>
    /// Initializes a new instance of the AudioSignalLoopRequest class.
    /// </summary>
    /// <param name="inputChannel">Input audio channel.</param>
    /// <param name="outputChannel">The output audio route for the loop.</param>
    /// <param name="outputGain">Gain setting of audio output.</param>
    /// <param name="time">Time for block execution.</param>
    public AudioSignalLoopRequest(UInt16 inputChannel, UInt16 outputChannel, UInt16 outputGain, UInt16 time)
    {
      // The raw UInt16 values are cast to the flag enums without any check, so each set bit
      // selects one channel. For example, an input value of 3 sets bits 0 and 1, which the
      // description labels Ref mic and Headset mic.
      this.InputChannel = (AudioInputChannel)inputChannel;
      this.OutputChannel = (AudioOutputChannel)outputChannel;
      this.OutputGain = outputGain;
      this.Time = time;
    }

    /// <summary>
    /// This method globalize and encapsulates the sub block type, of AudioSignalLoopRequest.
    /// </summary>
    /// <value>SubBlockType.</value>
    [PropertyOrder(0)]
    public override SubBlockType SubBlockType
    {
      get { return SubBlockType.AudioSignalLoopRequest; }
    }

    /// <summary>
    /// This method globalize and encapsulates the input audio channel.
    /// </summary>
    /// <value>The InputChannel.</value>
    [PropertyOrder(1)]
    [Description("Input audio channel\r\n\nbit 0: Ref mic.\r\nbit 1: Headset mic.\r\nbit 2: Error mic.\r\nbit 3: AUX mic. 1\r\nbit 4: AUX mic. 2")]
    [Editor(typeof(FlagEnumUIEditor), typeof(UITypeEditor))]
    [XmlIgnore]
    public AudioInputChannel InputChannel
    {
      get { return inputChannel; }
      set { inputChannel = value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the input audio channel as UInt16.
    /// </summary>
    /// <value>The InputChannel.</value>
    [XmlElement("InputChannel")]
    [Browsable(false)]
    public UInt16 InputChannelUInt16
    {
      // Hidden from the grid by Browsable(false), but XmlSerializer picks it up under the element
      // InputChannel because the enum property is XmlIgnore. The cast keeps the bit pattern
      // unchanged in both directions.
      get { return (UInt16)inputChannel; }
      set { inputChannel = (AudioInputChannel)value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the output audio channel.
    /// </summary>
    /// <value>The OutputChannel.</value>
    [PropertyOrder(2)]
    [Editor(typeof(FlagEnumUIEditor), typeof(UITypeEditor))]
    [Description("Output audio channel\r\n\nbit 0: Earpiece.\r\nbit 1: IHF L.\r\nbit 2: IHF R.\r\nbit 3: XEAR L.\r\nbit 4: XEAR R.\r\nbit 5: Hearing Aid Coil")]
    [XmlIgnore]
    public AudioOutputChannel OutputChannel
    {
      get { return outputChannel; }
      set { outputChannel = value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the output audio channel as UInt16.
    /// </summary>
    /// <value>The OutputChannel.</value>
    [XmlElement("OutputChannel")]
    [Browsable(false)]
    public UInt16 OutputChannelUInt16
    {
      // Same mirror for the output route; 0x21 written here reads back as bits 0 and 5, which the
      // description labels Earpiece and Hearing Aid Coil.
      get { return (UInt16)outputChannel; }
      set { outputChannel = (AudioOutputChannel)value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the OutputGain.
    /// </summary>
    /// <value>The OutputGain.</value>
    [PropertyOrder(3)]
    [Description("Gain setting of audio output")] 
    public UInt16 OutputGain
    {
      get { return outputGain; }
      set { outputGain = value; }
    }

    /// <summary>
    /// This method globalize and encapsulates the  input Time.
    /// </summary>
    /// <value>Time.</value>
    [Description("Time for block execution [ms]\r\n\nRange: [0; 65535] ms\r\nwhere 0 means infinite signal ( repeat until stopped)")]
    [PropertyOrder(4)]
    public UInt16 Time
    {
      // 0 is the only special value, and per the description it means run until stopped. Any other
      // value is a run time of up to 65535 ms, about 65.5 s.
      get { return time; }
      set { time = value; }
    }

    #region ISerializable Members

    public new void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);

      info.AddValue("inputChannel", inputChannel);
      info.AddValue("outputChannel", outputChannel);
      info.AddValue("outputGain", outputGain);
      info.AddValue("time", time);
    }

    private AudioSignalLoopRequest(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      inputChannel = (AudioInputChannel)info.GetValue("inputChannel", typeof(AudioInputChannel));
      outputChannel = (AudioOutputChannel)info.GetValue("outputChannel", typeof(AudioOutputChannel));
      outputGain = info.GetUInt16("outputGain");
      time = info.GetUInt16("time");
    }

    #endregion
  }
}
