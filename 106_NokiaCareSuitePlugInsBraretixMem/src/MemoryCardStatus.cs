namespace Nokia.CareSuite.PlugIns.BraretixMemoryCardTest
{
    /// <summary>
    /// Describes memory card testers' statuses.
    /// </summary>
    public enum MemoryCardStatus
    {
        /// <summary>
        /// Card test succeeded.
        /// </summary>
        CardTestSucceeded,

        /// <summary>
        /// Card test failed.
        /// </summary>
        CardTestFailed
    }
}
