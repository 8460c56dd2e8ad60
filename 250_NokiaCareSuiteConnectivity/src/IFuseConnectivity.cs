/*
 * The physical connectivity on which the NCCD, WP7, WP8, composite, Delta and Maukka
 * connectivities sit: it lists the connections of the USB connectivity server as
 * FuseConnectionInternal objects and reports their changes.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Connectivity over the Fuse connectivity server.
    /// </summary>
    public interface IFuseConnectivity : IDisposable
    {
        /// <summary>
        /// Raised when a connection is added.
        /// </summary>
        event EventHandler<FuseConnectionInternalEventArgs> ConnectionAdded;

        /// <summary>
        /// Raised when a connection is removed.
        /// </summary>
        event EventHandler<FuseConnectionInternalEventArgs> ConnectionRemoved;

        /// <summary>
        /// Raised when the parameters of a connection change.
        /// </summary>
        event EventHandler<FuseConnectionInternalEventArgs> ConnectionParametersUpdated;

        /// <summary>
        /// Raised when the product on a connection changes.
        /// </summary>
        event EventHandler<FuseConnectionInternalEventArgs> ConnectionUpdated;

        /// <summary>
        /// Retrieves all connections.
        /// </summary>
        /// <returns>All connections.</returns>
        ReadOnlyCollection<FuseConnectionInternal> GetConnections();

        /// <summary>
        /// Reads the product data of a connection again.
        /// </summary>
        /// <param name="connection">The connection to refresh.</param>
        void RefreshConnection(FuseConnectionInternal connection);
    }
}
