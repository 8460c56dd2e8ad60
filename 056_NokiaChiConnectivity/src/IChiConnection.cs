using Nokia.Chi.Uis;

namespace Nokia.Chi.Connectivity
{
    /// <summary>
    /// CHI device connection.
    /// </summary>
    public interface IChiConnection
    {
        /// <summary>
        /// Gets connection identification number.
        /// </summary>
        string GetConnectionId();
    }
}
