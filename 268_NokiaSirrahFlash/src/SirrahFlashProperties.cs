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
        Factory = DeviceModeFlash, // Flash mode, for the factory download
        Flash = DeviceModeFlash, // Flash mode
        HISIR_DEVICE_MODE_FLASH = DeviceModeFlash // Flash mode (native name)
    }

    /// <summary>
    /// RestartMode
    /// </summary>
    public enum SirrahFlashRestartToMode
    {
        Default, // Device decides default mode 
        Local,   // Local mode
        Normal,   // normal mode
        Run = Normal, // normal (run) mode
        SirrahDefault = Default, // Device decides default mode
        HISIR_DEVICE_MODE_NORMAL = Normal // normal mode (native name)
    }

    /// <summary>
    /// SirrahFlashFormat
    /// </summary>        
    public enum SirrahFlashFormat
    {
        UserData, 
        Full,
        FlashAndCustomerData = Full,
        FormatAllPartitions = Full,
        C_Drive = UserData,
        HISIR_FORMAT_FULL_FLASH = Full
    }
}
