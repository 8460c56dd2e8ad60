namespace Nokia.WindowsPhone8.Definitions.Uefi
{
    /// <summary>
    /// Whether the device accepts only signed (secure) FFU images.
    /// </summary>
    public enum WindowsPhone8SecureFfuMode
    {
        Disabled = 0,
        Enabled = 1,
    }
}
