namespace Nokia.Sirrah.Flash
{
    /// <summary>
    /// DeviceMode
    /// </summary>
    public enum SirrahFlashDeviceMode
    {
        DeviceModeBootRom, // Boot ROM mode
        DeviceModeFlash,    // Flash mode
        Run = DeviceModeFlash, // Flash mode, for running the download
        Factory = DeviceModeFlash // Flash mode, for the factory download
    }

    /// <summary>
    /// RestartMode
    /// </summary>
    public enum SirrahFlashRestartToMode
    {
        Default, // Device decides default mode 
        Local,   // Local mode
        Normal,   // normal mode
        Run = Normal // normal (run) mode
    }

    /// <summary>
    /// SirrahFlashFormat
    /// </summary>        
    public enum SirrahFlashFormat
    {
        UserData, 
        Full,
        FlashAndCustomerData = Full,
        FormatAllPartitions = Full
    }
}
