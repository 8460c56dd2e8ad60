/*
 * The constructor that the protected constructor of Gamma chains to: it builds the Fuse
 * connections and the connection management on the given Fuse service.
 */
namespace Nokia.CareSuite.ProductAdaptation
{
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages;
    using Nokia.Fuse;

    public abstract partial class Gamma
    {
        internal Gamma(ISelectedConnection selectedConnection, IDataPackage dataPackage, IFuseService fuseService)
            : this(selectedConnection, dataPackage, () => new Connection(fuseService), new ConnectionManagement(fuseService))
        {
        }
    }
}
