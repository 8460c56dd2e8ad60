using System;
using Nokia.Fuse;

namespace Nokia.Draco.Connectivity.Connection
{
    /// <summary>
    /// An interface for connections using the Fuse interface.
    /// </summary>
    [CLSCompliant(false)]
    public interface IDracoFuseConnection : IInitializable, IReleasable
    {
        /// <summary>
        /// Sets the Fuse service.
        /// </summary>
        /// <param name="fuseService">Fuse service being set.</param>
        void SetFuseService(FuseService fuseService);

        /// <summary>
        /// Gets the Fuse messaging object.
        /// </summary>
        /// <returns>Fuse messaging.</returns>
        IMessaging GetFuseMessaging();

        /// <summary>
        /// Gets the Fuse Product Services object.
        /// </summary>
        /// <returns>Fuse Product Services</returns>
        ProductServices GetProductServices();

        /// <summary>
        /// Gets the Fuse Connection object.
        /// </summary>
        /// <returns>Fuse Connection</returns>
        Nokia.Fuse.Connection GetConnection();
    }
}
