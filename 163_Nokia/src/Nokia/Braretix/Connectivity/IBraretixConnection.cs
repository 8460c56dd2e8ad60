namespace Nokia.Braretix.Connectivity
{
    /// <summary>
    /// Connectivity entry point to a Braretix device.
    /// </summary>
    public interface IBraretixConnection : IInitializable, IReleasable
    {
        /// <summary>
        /// Gets the id of the connection.
        /// </summary>
        string GetConnectionId();

        /// <summary>
        /// Gets the kind of the connection.
        /// </summary>
        ConnectionType ConnectionTypeGet();
    }
}
