/*
 * Supplies, for a given connection, a software updater and a product info reader.
 */
namespace Nokia.CareSuite.MultiTools.Primitives
{
    using Connectivity;

    public interface IMultiSoftwareUpdate
    {
        ISoftwareUpdate GetSoftwareUpdate(IConnection connection);
        IProductInfoReader GetProductInfoReader(IConnection connection);
    }
}
