/*
 * Stands in for the Chi Connections library (Nokia.Chi.Product.Connections), which the Chi plug-ins call and
 * which did not come with the code: the Chi copy of its Braretix twin's SupportedSwitches.cs (170_NokiaBraretixProductConnections), whose ISI
 * messages go through the Chi messaging to the simulated phone.
 */
namespace Nokia.Chi.Product.Connections
{
    /// <summary>
    /// Describes Supported Switches Device's Identifications
    /// </summary>
    public struct SupportedSwitches
    {
        /// <summary>
        /// Device ID of sending switch event
        /// </summary>
        public int SwitchId;
    }
}
