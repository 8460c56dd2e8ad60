namespace Nokia.WindowsPhone8.Definitions
{
    /// <summary>
    /// Security mode of the device.
    /// </summary>
    public enum WindowsPhone8SecurityMode
    {
        Unknown = 0,
        Production = 1,
        RnD = 2,
    }
}
