namespace Nokia.Braretix.Product.Connections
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
