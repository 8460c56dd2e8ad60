/*
 * Minimal debug-connection contract that exposes only a string identifying the connection.
 */
namespace Nokia.Chi.Connectivity
{
    /// <summary>
    /// Represents abstract CHI connectivity entry point to make debug connection to a device.
    /// </summary>
    public interface IChiConnection
    {
        string GetConnectionId();

        /// <summary>
        /// Gets the kind of the connection.
        /// </summary>
        ConnectionType ConnectionTypeGet();
    }
}
