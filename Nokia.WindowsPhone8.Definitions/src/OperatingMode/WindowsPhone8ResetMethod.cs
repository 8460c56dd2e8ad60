namespace Nokia.WindowsPhone8.Definitions.OperatingMode
{
    /// <summary>
    /// How the device is reset when its operating mode is changed.
    /// </summary>
    public enum WindowsPhone8ResetMethod
    {
        /// <summary>
        /// Hard reset of the device right away.
        /// </summary>
        HardBurst = 0,

        /// <summary>
        /// Reset through the hardware (power) reset.
        /// </summary>
        ResetHardware = 1,

        /// <summary>
        /// Restart of the operating system.
        /// </summary>
        ResetMachineOs = 2,

        /// <summary>
        /// Reset into UEFI.
        /// </summary>
        Uefi = 3,
    }
}
