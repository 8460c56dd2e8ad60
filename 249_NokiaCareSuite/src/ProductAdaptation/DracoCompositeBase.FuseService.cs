/*
 * The constructor that the public constructor of DracoCompositeBase chains to: it builds the Fuse
 * connections and the connection management on the given FuseService.
 */
using Nokia.CareSuite.Connectivity;
using Nokia.Fuse;

namespace Nokia.CareSuite.ProductAdaptation
{
    public abstract partial class DracoCompositeBase
    {
        internal DracoCompositeBase(ISelectedConnection selectedConnection, FuseService fuseService)
            : this(selectedConnection, () => new Connection(fuseService), new ConnectionManagement(fuseService))
        {
        }
    }
}
