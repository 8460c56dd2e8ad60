/*
 * Operations the presenter calls on the dialog: fill the product list, close with a result flag,
 * and enable or disable the Open button.
 */
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.OpenProduct
{
    internal interface IOpenProductView
    {
        void SetSupportedProductListItems( IEnumerable<SupportedProductListItem> supportedProductListItems );

        void Close( bool productForced );

        void AllowOpenProduct( bool allow );
    }
}
