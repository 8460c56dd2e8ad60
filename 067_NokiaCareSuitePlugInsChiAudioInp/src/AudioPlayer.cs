/*
 * Playback outputs chosen by the playback radio buttons and passed to SetPlayer.
 */
namespace Nokia.CareSuite.PlugIns.ChiAudioInputTest
{
    public enum AudioPlayer
    {
        Headset,
        HeadsetNahj,
        Ihf,
        Speaker
    }
}
