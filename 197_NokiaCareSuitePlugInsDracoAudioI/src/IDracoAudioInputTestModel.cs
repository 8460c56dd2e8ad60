namespace Nokia.CareSuite.PlugIns.DracoAudioInputTest
{
    /// <summary>
    /// Public Interface for Performing different OP mode operations to perform tests
    /// </summary>
    public interface IDracoAudioInputTestModel
    {
        /// <summary>
        /// Runs the audio loopback passing from HP mic to AV.
        /// </summary>
        void RunLoopbackHPMicToAV();

        /// <summary>
        /// Runs the audio loopback passing from AV mic to HP.
        /// </summary>
        void RunLoopbackAVMicToHP();

        /// <summary>
        /// Stops the audio loopback.
        /// </summary>
        void StopLoopback();
    }
}
