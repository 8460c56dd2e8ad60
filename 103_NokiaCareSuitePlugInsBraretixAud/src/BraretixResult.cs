namespace Nokia.CareSuite.PlugIns.BraretixAudioInputTest {
    /// <summary>
    /// Result codes that the Braretix audio and accessory requests return.
    /// </summary>
    public static class BraretixResult {
        /// <summary>
        /// The device carried out the request.
        /// </summary>
        public const int OK = 0;
    }
}
