namespace Nokia.Fuse.CAPI
{
    /// <summary>
    /// How a client registers to the global communication streams.
    /// </summary>
    public enum ClientMode
    {
        Single = 0,
    }

    /// <summary>
    /// Return codes of the global communication streams API.
    /// </summary>
    public enum TCSRetVal
    {
        Undefined = -1,
        Ok = 0,
        SendTimeout = 1,
        ReceiveTimeout = 2,
    }
}
