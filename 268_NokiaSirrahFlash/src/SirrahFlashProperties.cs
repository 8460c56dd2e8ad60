namespace Nokia.Sirrah.Flash
{
    /// <summary>
    /// DeviceMode
    /// </summary>
    public enum SirrahFlashDeviceMode
    {
        DeviceModeBootRom, // Boot ROM mode
        DeviceModeFlash    // Flash mode
    }

    /// <summary>
    /// RestartMode
    /// </summary>
    public enum SirrahFlashRestartToMode
    {
        Default, // Device decides default mode 
        Local,   // Local mode
        Normal   // normal mode
    }

    /// <summary>
    /// SirrahFlashFormat
    /// </summary>        
    public enum SirrahFlashFormat
    {
        UserData, 
        Full  
    }
}
