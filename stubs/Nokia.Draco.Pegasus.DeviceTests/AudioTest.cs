/*
 * Stand-in for the audio tests of the Draco (Pegasus) libraries: the audio loopbacks and the tone
 * generator of the phone. The simulated phone keeps what runs in draco.audioloopback (HpMicToAv,
 * AvMicToHpEar, ToneTo<output>:<frequency>Hz or Off).
 */
using System.Globalization;
using FuseLib;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Quasar.DeviceTests;

namespace Nokia.Draco.Pegasus.DeviceTests.AudioTests
{
    /// <summary>
    /// Audio loopback and tone generator tests of the phone.
    /// </summary>
    public interface IAudioTest : IInitializable, IReleasable
    {
        void RunLoopbackInHpMicOutAv(LoopbackInOutParams inParams, LoopbackInOutParams outParams);

        void RunLoopbackInAvMicOutHpEar(LoopbackInOutParams inParams, LoopbackInOutParams outParams);

        void RunLoopbackInToneGeneratorOutAv(ToneGeneratorParams toneParams, LoopbackInOutParams outParams);

        void RunLoopbackInToneGeneratorOutIhf(ToneGeneratorParams toneParams, LoopbackInOutParams outParams);

        void RunLoopbackInToneGeneratorOutHpEar(ToneGeneratorParams toneParams, LoopbackInOutParams outParams);

        void RunLoopbackOff();
    }

    /// <summary>
    /// Parameters of a loopback's input or output.
    /// </summary>
    public class LoopbackInOutParams
    {
        public double Gain { get; set; }
    }

    /// <summary>
    /// Frequencies of the tone generator.
    /// </summary>
    public class ToneGeneratorParams
    {
        public ushort Frequency1 { get; set; }

        public ushort Frequency2 { get; set; }
    }

    /// <summary>
    /// Audio tests of a Draco (Pegasus) phone.
    /// </summary>
    public class AudioTest : DeviceTest, IAudioTest
    {
        private AudioTest(IDracoConnection connection)
            : base(connection)
        {
        }

        public static IAudioTest CreateInstance(IDracoConnection connection)
        {
            return new AudioTest(connection);
        }

        public void RunLoopbackInHpMicOutAv(LoopbackInOutParams inParams, LoopbackInOutParams outParams)
        {
            this.SetLoopback("HpMicToAv");
        }

        public void RunLoopbackInAvMicOutHpEar(LoopbackInOutParams inParams, LoopbackInOutParams outParams)
        {
            this.SetLoopback("AvMicToHpEar");
        }

        public void RunLoopbackInToneGeneratorOutAv(ToneGeneratorParams toneParams, LoopbackInOutParams outParams)
        {
            this.SetTone("Av", toneParams);
        }

        public void RunLoopbackInToneGeneratorOutIhf(ToneGeneratorParams toneParams, LoopbackInOutParams outParams)
        {
            this.SetTone("Ihf", toneParams);
        }

        public void RunLoopbackInToneGeneratorOutHpEar(ToneGeneratorParams toneParams, LoopbackInOutParams outParams)
        {
            this.SetTone("HpEar", toneParams);
        }

        public void RunLoopbackOff()
        {
            this.SetLoopback("Off");
        }

        private void SetTone(string output, ToneGeneratorParams toneParams)
        {
            this.SetLoopback(string.Format(CultureInfo.InvariantCulture, "ToneTo{0}:{1}Hz", output, toneParams.Frequency1));
        }

        private void SetLoopback(string loopback)
        {
            this.EnsureConnected();
            StandInPhone.Set("draco.audioloopback", loopback);
        }
    }
}
