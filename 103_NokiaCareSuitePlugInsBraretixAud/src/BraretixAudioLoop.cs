namespace Nokia.CareSuite.PlugIns.BraretixAudioInputTest {
    /// <summary>
    /// The audio loopbacks that the user can select.
    /// </summary>
    public enum BraretixAudioLoop {
        /// <summary>
        /// Loopback in phone microphone, out to earpiece.
        /// </summary>
        PhoneInEarOut,

        /// <summary>
        /// Loopback in headset microphone, out to earpiece.
        /// </summary>
        HeadsetInEarOut,

        /// <summary>
        /// Loopback in headset microphone, out to the hands free speaker.
        /// </summary>
        HeadsetInIhfOut
    }
}
