/*
 * A connection that couples several Fuse connections of one product (composite, Maukka).
 */
namespace Nokia.CareSuite.Connectivity
{
    using System.Collections.Generic;

    /// <summary>
    /// Connection built on several <see cref="FuseConnectionInternal"/> instances.
    /// </summary>
    public interface ICompositeConnectionInternal
    {
        /// <summary>
        /// Gets the Fuse connections under this connection.
        /// </summary>
        List<FuseConnectionInternal> FuseConnectionInternalList { get; }
    }
}
