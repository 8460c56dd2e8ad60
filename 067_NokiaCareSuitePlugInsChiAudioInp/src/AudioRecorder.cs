/*
 * Recording inputs chosen by the recording radio buttons and passed to SetRecorder.
 */
namespace Nokia.CareSuite.PlugIns.ChiAudioInputTest
{
    public enum AudioRecorder
    {
        RefMic,
        Headset,
        HeadsetNahj,
        RefMic2,
        RefMic3
    }
}
