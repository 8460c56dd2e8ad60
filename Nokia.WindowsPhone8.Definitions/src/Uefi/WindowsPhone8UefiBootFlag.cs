namespace Nokia.WindowsPhone8.Definitions.Uefi
{
    /// <summary>
    /// Boot flag written to UEFI: what the device boots into next.
    /// </summary>
    public enum WindowsPhone8UefiBootFlag
    {
        OperatingSystem = 0,
        FlashApp = 1,
    }
}
