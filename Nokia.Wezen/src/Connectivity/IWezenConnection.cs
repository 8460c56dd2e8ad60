namespace Nokia.Wezen.Connectivity
{
    /// <summary>
    /// Represents abstract Wezen connectivity entry point to a device.
    /// </summary>
    public interface IWezenConnection
    {
        /// <summary>
        /// Gets the Fuse connection id of the device's connection.
        /// </summary>
        /// <returns>The connection id.</returns>
        string GetConnectionId();
    }
}
