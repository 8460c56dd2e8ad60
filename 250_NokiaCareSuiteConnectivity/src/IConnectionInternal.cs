/*
 * A connection that stands on exactly one Fuse connection (NCCD, WP7).
 */
namespace Nokia.CareSuite.Connectivity
{
    /// <summary>
    /// Connection built on one <see cref="FuseConnectionInternal"/>.
    /// </summary>
    public interface IConnectionInternal
    {
        /// <summary>
        /// Gets the Fuse connection under this connection.
        /// </summary>
        FuseConnectionInternal FuseConnectionInternal { get; }
    }
}
