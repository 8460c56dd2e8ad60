/*
 * Maps the user-interface choices for recording source and playback target onto the channel values
 * carried in phone audio requests. ChiAudioInputTestExecution calls one mapping while it builds
 * each request, so an unmapped choice throws before anything is sent.
 */
namespace Nokia.CareSuite.PlugIns.ChiAudioInputTest
{
    using System;
    using Nokia.NtaBlockLibrary;

    /// <summary>
    /// This class contains methods for converting channel options made in user interface to readable format for the phone.
    /// </summary>
    public static class AudioSelection
    {
        [System.CLSCompliant(false)]
        public static AudioInputChannel SelectSource(AudioRecorder recorder)
        {
            // Any AudioRecorder value outside the three cases, such as a cast integer, throws
            // ArgumentOutOfRangeException naming the parameter.
            switch (recorder)
            {
                case AudioRecorder.RefMic:
                    return AudioInputChannel.RefMic;
                case AudioRecorder.Headset:
                    return AudioInputChannel.Headset;
                case AudioRecorder.HeadsetNahj:
                    return AudioInputChannel.HeadsetNahjack;
                default:
                    throw new ArgumentOutOfRangeException("recorder");
            }
        }

        [System.CLSCompliant(false)]
        public static AudioOutputChannel SelectOutput(AudioPlayer player)
        {
            switch (player)
            {
                case AudioPlayer.Headset:
                    return AudioOutputChannel.Headset;
                case AudioPlayer.Ihf:
                    return AudioOutputChannel.Ihf;
                // The Speaker choice is sent as the Earpiece output channel.
                case AudioPlayer.Speaker:
                    return AudioOutputChannel.Earpiece;
                case AudioPlayer.HeadsetNahj:
                    return AudioOutputChannel.HeadsetNahj;
                default:
                    throw new ArgumentOutOfRangeException("player");
            }
        }
    }
}
