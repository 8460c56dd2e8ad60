/*
 * Stand-in for the audio tests of the Draco (Quasar) libraries: the audio loopbacks of the phone.
 * The simulated phone keeps the loopback that runs in draco.audioloopback (HpMicToAv, AvMicToHpEar
 * or Off).
 */
using System;
using FuseLib;
using Nokia.Draco.Connectivity;

namespace Nokia.Draco.Quasar.DeviceTests.AudioTests
{
    /// <summary>
    /// Audio loopback tests of the phone.
    /// </summary>
    public interface IAudioTest : IInitializable, IReleasable
    {
        void RunLoopbackInHpMicOutAv(LoopbackInOutParams inParams, LoopbackInOutParams outParams);

        void RunLoopbackInAvMicOutHpEar(LoopbackInOutParams inParams, LoopbackInOutParams outParams);

        void RunLoopbackOff();
    }

    /// <summary>
    /// Parameters of a loopback's input or output.
    /// </summary>
    public class LoopbackInOutParams
    {
    }

    /// <summary>
    /// The phone refused a loopback.
    /// </summary>
    [Serializable]
    public class AudioLoopbackException : Exception
    {
        public AudioLoopbackException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Audio loopback tests of a Draco phone.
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

        public void RunLoopbackOff()
        {
            this.SetLoopback("Off");
        }

        private void SetLoopback(string loopback)
        {
            this.EnsureConnected();
            StandInPhone.Set("draco.audioloopback", loopback);
        }
    }
}
