/*
 * Stands in for the Chi Connections library (Nokia.Chi.Product.Connections), which the Chi plug-ins call and
 * which did not come with the code: the Chi copy of its Braretix twin's SwitchStateInfoStruct.cs (170_NokiaBraretixProductConnections), whose ISI
 * messages go through the Chi messaging to the simulated phone.
 */
namespace Nokia.Chi.Product.Connections
{
    /// <summary>
    /// Switch state info structure
    /// </summary>
    public struct SwitchStateInfoStruct
    {
        /// <summary>
        /// Device ID of sending switch event
        /// </summary>
        public int SwitchId;

        /// <summary>
        /// Current state of switch
        /// </summary>
        public bool Status;
    }
}
