namespace Nokia.CareSuite.PlugIns.ChiAudioInputTest
{
    /// <summary>
    /// Audio test type enumeration.
    /// </summary>
    public enum AudioTestType
    {
        /// <summary>
        /// Audio play
        /// </summary>
        Play = 0,
        /// <summary>
        /// Audio Record
        /// </summary>
        Record = 1,
    }
}
