namespace Nokia.WindowsPhone8.Definitions
{
    /// <summary>
    /// Log level of the security driver of the device.
    /// </summary>
    public enum WindowsPhone8SecurityDriverLogLevel
    {
        Off = 0,
        Error = 1,
        Warning = 2,
        Information = 3,
        Verbose = 4,
    }
}
