/*
 * Gives the IMEI reading tools a product info reader for a Wezen phone connection.
 */
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.Primitives;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    public interface IMultiWezenImeiReader
    {
        IProductInfoReader GetProductInfoReader(IConnection connection);
    }
}
