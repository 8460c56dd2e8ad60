namespace Nokia.Braretix.Product.Connections
{
    /// <summary>
    /// Types of memory cards
    /// </summary>
    public enum MMCardType
    {
        /// <summary>
        /// External memory card type
        /// </summary>
        MemoryCardExt = 1,

        /// <summary>
        /// Internal memory card type
        /// </summary>
        MemoryCardInt = 2,

        /// <summary>
        /// Removable Reserved memory card type
        /// </summary>
        MemoryCardRes = 3
    }
}
