/*
 * The constructor that the public constructor of DracoConnection chains to: it builds the Fuse
 * connections and the connection management on the given FuseService.
 */
using Nokia.Fuse;

namespace Nokia.CareSuite.Connectivity
{
    public sealed partial class DracoConnection
    {
        internal DracoConnection(ISelectedConnection selectedConnection, FuseService fuseService)
            : this(selectedConnection, fuseService, () => new Connection(fuseService), new ConnectionManagement(fuseService))
        {
        }
    }
}
