/*
 * The constructor that the public constructor of Sirrah chains to: it builds the Fuse connections
 * and the connection management on the given Fuse service.
 */
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.Fuse;

namespace Nokia.CareSuite.ProductAdaptation
{
    public abstract partial class Sirrah
    {
        internal Sirrah(ISelectedConnection selectedConnection, IDataPackage dataPackage, IFuseService fuseService)
            : this(selectedConnection, dataPackage, () => new Nokia.Fuse.Connection(fuseService), new Nokia.Fuse.ConnectionManagement(fuseService))
        {
        }
    }
}
