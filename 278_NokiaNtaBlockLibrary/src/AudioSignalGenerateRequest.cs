using System.Collections.Generic;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// A tone of a generated audio signal: the audio channels it plays on, its frequency (Hz) and
    /// its amplitude.
    /// </summary>
    public class AudioPoint
    {
        public AudioPoint(AudioChannel channel, ushort frequency, ushort amplitude)
        {
            Channel = channel;
            Frequency = frequency;
            Amplitude = amplitude;
        }

        public AudioChannel Channel { get; set; }

        public ushort Frequency { get; set; }

        public ushort Amplitude { get; set; }
    }

    /// <summary>
    /// Request sub block that plays generated tones on an audio output for a time.
    /// </summary>
    public sealed class AudioSignalGenerateRequest : SubBlock
    {
        public AudioSignalGenerateRequest(AudioOutputChannel outputChannel, ushort outputGain, ushort time, List<AudioPoint> points)
        {
            OutputChannel = outputChannel;
            OutputGain = outputGain;
            Time = time;
            Points = points;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.AudioSignalGenerateRequest; }
        }

        public AudioOutputChannel OutputChannel { get; set; }

        /// <summary>Gets or sets the gain setting of the audio output.</summary>
        public ushort OutputGain { get; set; }

        /// <summary>Gets or sets the time (ms) to play.</summary>
        public ushort Time { get; set; }

        public List<AudioPoint> Points { get; set; }
    }

    /// <summary>
    /// Response sub block of a generated audio signal (status only).
    /// </summary>
    public sealed class AudioSignalGenerateResponse : ResponseSubBlock
    {
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.AudioSignalGenerateResponse; }
        }
    }
}
