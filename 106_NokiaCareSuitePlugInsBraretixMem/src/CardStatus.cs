namespace Nokia.CareSuite.PlugIns.BraretixMemoryCardTest
{
    /// <summary>
    /// Describes possible card placement statuses.
    /// </summary>
    public enum CardStatus
    {
        /// <summary>
        /// Card is inserted.
        /// </summary>
        Inserted,

        /// <summary>
        /// Card is removed.
        /// </summary>
        Removed
    }
}
