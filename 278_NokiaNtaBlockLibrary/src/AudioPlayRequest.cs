namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Request sub block that plays a recorded audio file on an audio output.
    /// </summary>
    public sealed class AudioPlayRequest : SubBlock
    {
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.AudioPlayRequest; }
        }

        public AudioChannel AudioChannel { get; set; }

        public AudioFileLocation FileLocation { get; set; }

        public AudioOutputChannel OutputChannel { get; set; }

        /// <summary>Gets or sets the gain setting of the audio output.</summary>
        public ushort OutputGain { get; set; }

        /// <summary>Gets or sets the time (ms) to play.</summary>
        public ushort Time { get; set; }
    }

    /// <summary>
    /// Response sub block of an audio play (status only).
    /// </summary>
    public sealed class AudioPlayResponse : ResponseSubBlock
    {
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.AudioPlayResponse; }
        }
    }

    /// <summary>
    /// Response sub block of an audio recording (status only).
    /// </summary>
    public sealed class AudioRecordResponse : ResponseSubBlock
    {
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.AudioRecordResponse; }
        }
    }
}
