/*
 * Hands out a refurbish operation and a product info reader for a device connection.
 */
using Nokia.CareSuite.Connectivity;

namespace Nokia.CareSuite.MultiTools.Primitives
{
    public interface IMultiRefurbish
    {
        IRefurbish GetRefurbish(IConnection connection);
        IProductInfoReader GetProductInfoReader(IConnection connection);
    }
}
