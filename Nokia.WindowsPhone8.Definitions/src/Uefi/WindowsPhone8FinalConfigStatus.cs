namespace Nokia.WindowsPhone8.Definitions.Uefi
{
    /// <summary>
    /// Whether the production final configuration of the device is done.
    /// </summary>
    public enum WindowsPhone8FinalConfigStatus
    {
        NotFinalized = 0,
        Finalized = 1,
    }
}
