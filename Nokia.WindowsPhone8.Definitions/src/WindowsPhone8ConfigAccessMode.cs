namespace Nokia.WindowsPhone8.Definitions
{
    /// <summary>
    /// Access mode of the device configuration.
    /// </summary>
    public enum WindowsPhone8ConfigAccessMode
    {
        Unknown = 0,
        ReadOnly = 1,
        ReadWrite = 2,
    }
}
