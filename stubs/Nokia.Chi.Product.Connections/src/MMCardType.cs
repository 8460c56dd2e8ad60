/*
 * Stands in for the Chi Connections library (Nokia.Chi.Product.Connections), which the Chi plug-ins call and
 * which did not come with the code: the Chi copy of its Braretix twin's MMCardType.cs (170_NokiaBraretixProductConnections), whose ISI
 * messages go through the Chi messaging to the simulated phone.
 */
namespace Nokia.Chi.Product.Connections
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
