/*
 * Operations the presenter calls on the dialog: replace the grid rows, close the dialog, and set
 * the status line.
 */
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.SupportedProducts
{
    internal interface ISupportedProductsView
    {
        void SetSupportedProductListItems( IEnumerable<SupportedProductListItem> supportedProductListItems );
        void Close();
        void SetStatusText( string text );
    }
}
