namespace Nokia.WindowsPhone8.Definitions
{
    /// <summary>
    /// IMS test mode setting of the device.
    /// </summary>
    public enum WindowsPhone8ImsTestModeSettings
    {
        Disabled = 0,
        Enabled = 1,
    }
}
