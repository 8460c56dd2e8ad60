/*
 * Decides which Fuse connections the composite connectivity leaves out.
 */
namespace Nokia.CareSuite.Connectivity
{
    /// <summary>
    /// Contains the logic to determine whether or not the composite Connectivity component should treat a connection as eligible or not.
    /// </summary>
    public interface ICompositeConnectivityFilter
    {
        /// <summary>
        /// Invoked by the composite Connectivity component in order to determine whether a connection should be filtered out.
        /// </summary>
        /// <param name="connection">The connection object to filter.</param>
        /// <returns>True if the connection is to be filtered out (i.e. it is not eligible), else false.</returns>
        bool PreFilterConnection(FuseConnectionInternal connection);
    }
}
