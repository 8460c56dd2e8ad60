/*
 * Stands in for the Chi Connections library (Nokia.Chi.Product.Connections), which the Chi plug-ins call and
 * which did not come with the code: the Chi copy of its Braretix twin's SwitchID.cs (170_NokiaBraretixProductConnections), whose ISI
 * messages go through the Chi messaging to the simulated phone.
 */
namespace Nokia.Chi.Product.Connections
{
    /// <summary>
    /// Describes Supported Switches Device's Identifications
    /// </summary>
    public enum SwitchID
    {
        /// <summary>
        /// System Peripheral Memory Card Switch
        /// </summary>
        MemoryCardSwitch = 0x800,

        /// <summary>
        /// System Peripheral Camera Wake Up Switch
        /// </summary>
        CameraWakeUpSensor = 0x1000,

        /// <summary>
        /// System Peripheral WLC Sleeve Detect Switch
        /// </summary>
        WlcSleeveDetect = 0x2000
    }
}
