namespace Nokia.WindowsPhone8.Definitions.Uefi
{
    /// <summary>
    /// State of one security feature of the device.
    /// </summary>
    public enum WindowsPhone8SecurityStatus
    {
        Unknown = 0,
        Disabled = 1,
        Enabled = 2,
    }
}
