/*
 * Gives the IMEI reading tools a product info reader for a Pelravik phone connection.
 */
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.Primitives;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    public interface IMultiPelravikImeiReader
    {
        IProductInfoReader GetProductInfoReader(IConnection connection);
    }
}
