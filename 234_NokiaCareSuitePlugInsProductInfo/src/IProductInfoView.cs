/*
 * Contract for a view that shows a product picture and name.
 */
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.ProductInfo
{
    internal interface IProductInfoView
    {
        void SetProductImage(Image image);

        void SetProductDisplayName(string displayName);
    }
}
